using System;
using System.Collections.Generic;

namespace AndroidSDKUtility
{
    /// <summary>
    /// Runs tasks posted from the plugin's threads on the main thread, in the next Update.
    /// </summary>
    public class UnityDispatcher : MonoSingleton<UnityDispatcher>
    {
        private static readonly Queue<Action> tasks = new Queue<Action>();

        public static void PostTask(Action task)
        {
            lock (tasks)
            {
                tasks.Enqueue(task);
            }
            // The first post makes the dispatcher's object (MonoSingleton.Instance).
            Instance.enabled = true;
        }

        private void Update()
        {
            while (true)
            {
                Action task;
                lock (tasks)
                {
                    if (tasks.Count == 0)
                    {
                        return;
                    }
                    task = tasks.Dequeue();
                }
                task();
            }
        }
    }
}
