public enum ViewIndex
{
    PauseView,
    RewardView
}
