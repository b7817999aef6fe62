// Stand-in for RevMob's listener interface: the SDK here calls none of its callbacks.
public interface IRevMobListener
{
}
