/*
 * Table of AI records; GetAiLevel returns every record whose diffcult equals the argument, or an
 * empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConfigAI : BNDataTable<ConfigAIRecord>
{
    public List<ConfigAIRecord> GetAiLevel(int difficult)
    {
        return records.FindAll(s => s.diffcult == difficult);
    }
}
