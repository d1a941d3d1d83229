/*
 * Holds a DeviceCmdManager with two DeviceCmdEventMan queues, one into it and one out of it, each
 * with its own reader and writer adapter fields; nothing here initializes any field.
 */
using XF_CoreShared;

namespace XF_RenmeRelCommunication
{
    /// <summary>
    /// 携带数据的类
    /// </summary>
    public class DeviceCmdManagerDataMan
    {
        /// <summary>
        /// 设备指令集合器
        /// </summary>
        public DeviceCmdManager obj;

        /// <summary>
        /// 到设备指令合集的队列
        /// </summary>
        public Queue<DeviceCmdEventMan> queue_to_cmdman;

        /// <summary>
        /// Reader and writer adapter fields for the inbound queue.
        /// </summary>
        public QueueReadAdapter<DeviceCmdEventMan> queue_to_cmdman_reader;
        public QueueWriteAdapter<DeviceCmdEventMan> queue_to_cmdman_writer;

        /// <summary>
        /// 从设备指令合集出来的队列
        /// </summary>
        public Queue<DeviceCmdEventMan> queue_from_cmdman;

        /// <summary>
        /// Reader and writer adapter fields for the outbound queue.
        /// </summary>
        public QueueReadAdapter<DeviceCmdEventMan> queue_from_cmdman_reader;
        public QueueWriteAdapter<DeviceCmdEventMan> queue_from_cmdman_writer;
    }
}
