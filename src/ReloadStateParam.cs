public class ReloadStateParam
{
}
