using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace personalplaner.common.mvvm.mediator
{
    /// <summary>
    /// Delivers a message (a string key and an optional argument) to the [MediatorMessageSink]
    /// methods of the registered objects. Targets are held weakly: a registration never keeps a
    /// closed view or its view model alive, and collected targets are dropped.
    /// </summary>
    public class Mediator
    {
        private static readonly Mediator SharedInstance = new Mediator();
        private readonly List<Sink> _sinks = new List<Sink>();

        /// <summary>
        /// The mediator shared by all view models (BaseViewModel.Mediator).
        /// </summary>
        public static Mediator Instance
        {
            get { return SharedInstance; }
        }

        /// <summary>
        /// Registers the public sink methods of target; registering the same object again does
        /// nothing.
        /// </summary>
        public void Register(object target)
        {
            lock (_sinks)
            {
                if (_sinks.Any(s => s.Target.Target == target))
                {
                    return;
                }
                foreach (var method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
                {
                    foreach (MediatorMessageSinkAttribute attribute in method.GetCustomAttributes(typeof(MediatorMessageSinkAttribute), true))
                    {
                        _sinks.Add(new Sink { Message = attribute.Message, Method = method, Target = new WeakReference(target) });
                    }
                }
            }
        }

        public void NotifyColleagues(string message)
        {
            Notify(message, new object[0]);
        }

        public void NotifyColleagues<T>(string message, T parameter)
        {
            Notify(message, new object[] { parameter });
        }

        /// <summary>
        /// Sinks are called on the caller's thread, outside the lock, so a sink may itself send or
        /// register.
        /// </summary>
        private void Notify(string message, object[] arguments)
        {
            var calls = new List<KeyValuePair<object, MethodInfo>>();
            lock (_sinks)
            {
                _sinks.RemoveAll(s => !s.Target.IsAlive);
                foreach (var sink in _sinks.Where(s => s.Message == message))
                {
                    var target = sink.Target.Target;
                    if (target != null)
                    {
                        calls.Add(new KeyValuePair<object, MethodInfo>(target, sink.Method));
                    }
                }
            }
            foreach (var call in calls)
            {
                call.Value.Invoke(call.Key, call.Value.GetParameters().Length == 0 ? null : arguments);
            }
        }

        private class Sink
        {
            public string Message;
            public MethodInfo Method;
            public WeakReference Target;
        }
    }
}
