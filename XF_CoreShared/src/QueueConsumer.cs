/*
 * Abstract base whose subclasses receive a queue token through NotifyMe.
 */
namespace XF_CoreShared
{
    public abstract class QueueConsumer
    {
        public abstract void NotifyMe(string queue_token);
    }
}
