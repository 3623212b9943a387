/*
 * Queues sound file paths and plays them one at a time on a single background thread. The static
 * constructor starts that thread the first time the class is used.
 */
using EvroTec.Util.Helper;
using EvroTec.Util.Model;
using System;
using System.Collections.Concurrent;
using System.Media;
using System.Threading;

namespace EvroTec.Util.Winform.Helper
{
    /// <summary>
    /// 托盘消息提醒：声音排队，在后台线程依次播放
    /// </summary>
    public class NotifyIconHelper
    {
        private static readonly BlockingCollection<string> audioQueue = new BlockingCollection<string>();

        static NotifyIconHelper()
        {
            new Thread(PlayAudioQueue) { IsBackground = true, Name = "NotifyIconAudio" }.Start();
        }

        /// <summary>
        /// 添加声音文件(Value为路径)到播放队列
        /// </summary>
        public static void AddAudioMessage(IdValue idValue)
        {
            // The queue is unbounded, so adding never waits; the consumer thread takes items in
            // order.
            audioQueue.Add(idValue.Value);
        }

        private static void PlayAudioQueue()
        {
            // The loop blocks while the queue is empty and yields paths in the order they were
            // added.
            foreach (string file in audioQueue.GetConsumingEnumerable())
            {
                try
                {
                    using (SoundPlayer player = new SoundPlayer(file))
                    {
                        // PlaySync waits until the sound ends, so sounds never overlap.
                        player.PlaySync();
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be played is logged with its path, and the loop goes on
                    // to the next one.
                    LogHelper.WriteWithTime(ex, file);
                }
            }
        }
    }
}
