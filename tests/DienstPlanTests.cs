using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using personalplaner.business.extensions;
using personalplaner.business.stamm;
using personalplaner.gui.plugins.dienstplan.viewmodels;
using personalplaner.servicemodel.dataaccess;
using Xunit;

namespace personalplaner.tests
{
    /// <summary>
    /// Rules of the duty plan screens that run without PresentationCore. The plan screen, the plan
    /// view and the print view hold Color and PrintQueue members and cannot be loaded under Mono;
    /// the create-plan dialog can, as long as OK (which closes the Window) is not run.
    /// </summary>
    public class DienstPlanTests
    {
        /// <summary>Interface stand-in whose every method returns the given value.</summary>
        private class Returns<T> : RealProxy
        {
            private readonly object _value;
            public Returns(object value) : base(typeof(T)) { _value = value; }
            public T Object { get { return (T)GetTransparentProxy(); } }
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(_value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void SeriesDates_CompareAsYearMonthDayInAnyCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Assert.Equal(20240131, new DateTime(2024, 1, 31).ToInt());
                Assert.True(new DateTime(2024, 1, 31).ToInt() < new DateTime(2024, 2, 1).ToInt());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SaldoRounding_CutsToTwoPlacesWithoutLosingACent()
        {
            Assert.Equal(0.29, 0.29.Round());
            Assert.Equal(2.34, 2.349.Round());
        }

        [Fact]
        public void CreateNewPlan_PreselectsThisMonthAndTheFirstLayout_AndNeedsAName()
        {
            var months = Enumerable.Range(1, 12).Select(m => new PlanMonth { AtId = 100 + m, Name = m.ToString() }).ToList();
            var layouts = new[] { new PlanSchema { SchemaID = 5, Name = "A" }, new PlanSchema { SchemaID = 6, Name = "B" } };
            var vm = new CreateNewPlanViewModel(null);
            vm.ServiceLocator.RegisterService(new Returns<ICommonDataAccess>(months).Object);
            vm.ServiceLocator.RegisterService(new Returns<IPlanSchemaDataAccess>(layouts).Object);

            Assert.Equal(12, vm.MonthList.Count);
            Assert.Equal(2, vm.PlanLayouts.Count);
            Assert.Equal(100 + DateTime.Now.Month, vm.SelectedMonth.AtId);
            Assert.Equal(5, vm.SelectedLayout.SchemaID);
            Assert.False(vm.OkCommand.CanExecute(null));
            vm.Name = "Plan";
            Assert.True(vm.OkCommand.CanExecute(null));
        }
    }
}
