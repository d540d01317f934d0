/*
 * Provides a static publish-subscribe hub that keeps one multicast delegate per EventType. Adding
 * a listener combines it into that delegate, removing one takes it out, and the key is dropped
 * once the delegate is empty. Each event is tied to one delegate signature, and adding, removing
 * or broadcasting with another signature throws. Broadcasting an event with no listeners does
 * nothing.
 */
using System;
using System.Collections.Generic;

public class EventCenter{
         //事件中心维护一个委托的字典
        private static Dictionary<EventType, Delegate> m_MessageAction = new Dictionary<EventType, Delegate> ();

        //添加监听的时候判断委托键值对是不是存在，若不存在的话添加委托类型，
        //并检测是否有类型错误
        private static void OnListenerAdding (EventType eventType, Delegate callBack)
        {
            //if no value
            if (!m_MessageAction.ContainsKey(eventType))
            {
                // A null placeholder lets the indexer reads here and in AddListener succeed;
                // Delegate.Combine treats null as empty, so the first listener becomes the whole
                // delegate.
                m_MessageAction.Add (eventType, null);
            }
            Delegate d = m_MessageAction [eventType];
            // The type check applies only once a listener exists, so adding a CallBack<int> where
            // a CallBack is stored throws, while an empty slot accepts any type.
            if (d != null && d.GetType () != callBack.GetType ()) {
                throw new System.Exception (string.Format ("尝试为事件{0}添加不同类型委托,当前委托类型为{1},要添加的委托类型为{2}", eventType, d.GetType (), callBack.GetType ()));
            }
        }

        //成功添加一个无参无返回的事件监听
        public static void AddListener (EventType eventType, CallBack callBack)
        {
            OnListenerAdding (eventType, callBack);
            // Combine appends, so listeners run in the order added, and adding the same callback
            // twice makes it run twice per broadcast.
            m_MessageAction [eventType] = (CallBack)System.Delegate.Combine ((CallBack)m_MessageAction [eventType], callBack);
        }

        //成功添加一个有参无返回的事件监听
        public static void AddListener<T> (EventType eventType, CallBack<T> callBack) 
        {
            OnListenerAdding (eventType, callBack);
            m_MessageAction [eventType] = (CallBack<T>)System.Delegate.Combine ((CallBack<T>)m_MessageAction [eventType], callBack);
        }

        //判断是否可以移除监听
        private static void OnListenerRemoving (EventType eventType, Delegate callBack)
        {
            //if has event id
            if (m_MessageAction.ContainsKey(eventType))
            {
                Delegate d = m_MessageAction [eventType];
                if (d == null) {
                    throw new Exception (string.Format ("移除监听错误，事件{0}没有对应的委托", eventType));
                } else if (d.GetType () != callBack.GetType()) {
                    throw new Exception (string.Format ("移除监听错误，尝试为事件{0}移除同类型的委托，当前事件类型为{1},要移除的类型为{2}", eventType, d.GetType (), callBack.GetType ()));
                }
            }
            else {
                throw new Exception (string.Format ("移除监听错误，没有事件码{0}", eventType));
            }
        }

        //一个无参无返回的事件移除监听
        public static void RemoveListener (EventType eventType, CallBack callBack) 
        {
            OnListenerRemoving (eventType, callBack);
            // Delegate.Remove drops the last occurrence of the callback and returns null when none
            // remain, which OnListenerRemoved uses to delete the key.
            m_MessageAction [eventType] = (CallBack)System.Delegate.Remove ((CallBack)m_MessageAction [eventType], callBack);
            OnListenerRemoved (eventType);
        } 

        //一个有参无返回的事件移除监听
        public static void RemoveListener<T> (EventType eventType, CallBack<T> callBack)
        {
            OnListenerRemoving (eventType, callBack);
            m_MessageAction [eventType] = (CallBack<T>)System.Delegate.Remove ((CallBack<T>)m_MessageAction [eventType], callBack);
            OnListenerRemoved (eventType);
        }
        
        //移除事件之后，如果事件对用的委托是空的，删除字典中的key
        private static void OnListenerRemoved (EventType eventType)
        {
            // With the key gone, a later broadcast finds nothing and returns quietly, while a
            // later remove for that event throws the missing-event error.
            if (m_MessageAction [eventType] == null) {
                m_MessageAction.Remove (eventType);
            }
        }

        //触发无参无返回的广播事件
        public static void BroadCast (EventType eventType) 
        {
            Delegate d;
            //访问对应的委托
            if (m_MessageAction.TryGetValue (eventType, out d))
            {
                //如果存在，栈换，并判断类型
                CallBack callBack = d as CallBack;
                // The as cast yields null when the stored delegate has another signature, so a
                // broadcast with the wrong argument count throws instead of being skipped.
                if (callBack != null) {
                    //委托的调用
                    callBack ();
                } else {
                    throw new Exception (string.Format ("广播事件错误，事件{0}对应委托有不同类型", eventType));
                }
            }
        }

        //触发传入泛型参数不反回任何值的广播事件
        public static void BroadCast<T> (EventType eventType, T arg) 
        {
            Delegate d;
            if (m_MessageAction.TryGetValue (eventType, out d)) 
            {
                CallBack<T> callBack = d as CallBack<T>;
                if (callBack != null) {
                    callBack (arg);
                } else {
                    throw new Exception (string.Format ("广播事件错误，事件{0}对应委托有不同类型", eventType));
                }
            }
        }
}
