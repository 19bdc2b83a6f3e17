/*
 * Tests the shared MVVM framework: the mediator delivers named messages to methods marked as
 * message sinks, with or without a parameter, and holds its targets only weakly. A view model
 * resolves a service from its own locator before falling back to the global one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.common;
using personalplaner.common.mvvm.mediator;
using Xunit;

namespace personalplaner.tests
{
    public class CommonFrameworkTests
    {
        /// <summary>
        /// Records every message it gets, in order, so a test can compare the whole delivery
        /// sequence at once.
        /// </summary>
        public class Colleague
        {
            public readonly List<object> Received = new List<object>();

            [MediatorMessageSink("Refresh")]
            public void Refresh()
            {
                Received.Add("Refresh");
            }

            /// <summary>
            /// ParameterType lets the mediator pass the notification's argument to this int
            /// parameter.
            /// </summary>
            [MediatorMessageSink("PlanDeleted", ParameterType = typeof(int))]
            public void PlanDeleted(int planId)
            {
                Received.Add(planId);
            }
        }

        public interface IGreeting
        {
            string Text { get; }
        }

        public class Greeting : IGreeting
        {
            public Greeting(string text)
            {
                Text = text;
            }

            public string Text { get; private set; }
        }

        [Fact]
        public void Mediator_DeliversMessagesWithAndWithoutParameterToRegisteredSinks()
        {
            var mediator = new Mediator();
            var colleague = new Colleague();
            // Registering the same object twice must still deliver each message once, as the
            // expected list of two entries shows.
            mediator.Register(colleague);
            mediator.Register(colleague);

            mediator.NotifyColleagues("Refresh");
            mediator.NotifyColleagues("PlanDeleted", 42);
            // A message that no sink listens to is dropped without error and adds nothing to the
            // list.
            mediator.NotifyColleagues("Unknown", 1);

            Assert.Equal(new object[] { "Refresh", 42 }, colleague.Received);
        }

        [Fact]
        public void Mediator_DoesNotKeepRegisteredTargetsAlive()
        {
            var mediator = new Mediator();
            var target = RegisterColleague(mediator);

            // Collecting, waiting for finalizers and collecting again lets the colleague be
            // reclaimed, since only the mediator still refers to it.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            Assert.False(target.IsAlive);
            // Notifying after the target is gone must not throw.
            mediator.NotifyColleagues("PlanDeleted", 1);
        }

        /// <summary>
        /// NoInlining keeps the colleague local in a frame of its own, so no reference to it stays
        /// rooted in the calling test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference RegisterColleague(Mediator mediator)
        {
            var colleague = new Colleague();
            mediator.Register(colleague);
            return new WeakReference(colleague);
        }

        [Fact]
        public void BaseViewModel_GetsItsOwnServiceFirstAndTheGlobalOneOtherwise()
        {
            ServiceLocator.RegisterGlobalService<IGreeting>(new Greeting("global"));
            var parent = new DependencyObject();
            // Both view models share one parent, and only the first gets an IGreeting of its own.
            var own = new BaseViewModel(parent);
            own.ServiceLocator.RegisterService<IGreeting>(new Greeting("own"));
            var plain = new BaseViewModel(parent);

            Assert.Same(parent, own.Parent);
            Assert.Equal("own", own.GetService<IGreeting>().Text);
            Assert.Equal("global", plain.GetService<IGreeting>().Text);
            // The view model's mediator is the shared Mediator.Instance, not one of its own.
            Assert.Same(Mediator.Instance, own.Mediator);
        }
    }
}
