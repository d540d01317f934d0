// Stand-in for UniRx's Observable.Timer: System.Reactive's timer on the frame clock's virtual-time scheduler.
using System;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        public static IObservable<long> Timer(TimeSpan dueTime) => System.Reactive.Linq.Observable.Timer(dueTime, Host.scheduler);
    }
}
