// Stand-in for the UniRx.Triggers namespace, which Subroutine names in a using and does not call.
namespace UniRx.Triggers
{
    public static class TriggersNamespace
    {
    }
}
