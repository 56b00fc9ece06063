/*
 * A list of records of one type, filled from JSON by ConfigDataManager.
 */
using System.Collections.Generic;

public class BNDataTable<T>
{
    public List<T> records = new List<T>();
}
