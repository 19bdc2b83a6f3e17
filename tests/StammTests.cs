/*
 * Tests the master-data view models without PresentationCore. Each test builds a view model with a
 * null argument, registers Fake<T> proxies of data-access interfaces in its ServiceLocator, then
 * sets properties or runs commands and checks the outcome along with the calls the fakes recorded.
 * Fake answers each call through a handler looked up by method name, or else with the default of
 * the return type, and logs the call as text that tests look for with Contains. Mediator.Instance
 * and SettingsProvider.Settings are shared global state; the settings test puts the old value back
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using personalplaner.business.common;
using personalplaner.business.enums;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.common.mvvm.mediator;
using personalplaner.gui.stamm.viewmodels;
using personalplaner.gui.stamm.viewmodels.models;
using personalplaner.servicemodel.dataaccess;
using Xunit;

namespace personalplaner.tests
{
    /// <summary>
    /// Rules of the master-data screens (stamm) that run without PresentationCore, with data
    /// accesses faked.
    /// </summary>
    public class StammTests
    {
        /// <summary>
        /// Interface stand-in: answers from On (by method name) or with the default value, and
        /// records each call as "Name(arg,...)".
        /// </summary>
        private class Fake<T> : RealProxy
        {
            /// <summary>
            /// Handlers are keyed by method name only, so all overloads of a name share one
            /// handler, which gets the call's input arguments.
            /// </summary>
            public readonly Dictionary<string, Func<object[], object>> On = new Dictionary<string, Func<object[], object>>();
            /// <summary>
            /// Each argument is joined by its ToString, so CreateNewYear called with the int 2025
            /// is logged as "CreateNewYear(2025)".
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            public Fake() : base(typeof(T)) { }

            public T Object { get { return (T)GetTransparentProxy(); } }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Add(call.MethodName + "(" + string.Join(",", call.InArgs) + ")");
                // Without a handler, value return types other than void get their zero value (0
                // for int, false for bool), so the caller never unboxes a null. Reference types
                // and void get null.
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                Func<object[], object> answer;
                var result = On.TryGetValue(call.MethodName, out answer) ? answer(call.InArgs)
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        public class AbteilungListener
        {
            public readonly List<int> Received = new List<int>();

            /// <summary>
            /// The Mediator finds this method by the message name and int parameter type, so
            /// Received collects every person id sent under that message.
            /// </summary>
            [MediatorMessageSink("UpdatePersonAbteilung", ParameterType = typeof(int))]
            public void UpdatePersonAbteilung(int prsId) { Received.Add(prsId); }
        }

        [Fact]
        public void SetPersonAbteilung_OffersTheFreePensumAndTellsTheStaffScreenOnUnload()
        {
            var abteilungen = new Fake<IAbteilungDataAccess>();
            // One department at 50 percent is returned only when a second argument is present and
            // true; otherwise the list is empty.
            abteilungen.On["GetPersonAbteilungen"] = a => a.Length > 1 && (bool)a[1]
                ? new[] { new PersonAbteilung { AbteilungID = 1, Prozent = 50 } } : new PersonAbteilung[0];
            var pensum = new Fake<IPensumDataAccess>();
            // The expected free pensum of 30 matches these 80 percent less the 50 percent already
            // assigned.
            pensum.On["GetPensumProzent"] = a => 80;
            var vm = new SetPersonAbteilungViewModel(null);
            vm.ServiceLocator.RegisterService(abteilungen.Object);
            vm.ServiceLocator.RegisterService(pensum.Object);
            var listener = new AbteilungListener();
            // Registering the listener lets the test observe the message the view model sends on
            // Unload.
            Mediator.Instance.Register(listener);

            // PrsID is set before Unload, so the data loads for person 7 and the message carries
            // 7.
            vm.PrsID = 7;
            vm.Unload();

            Assert.Equal(30, vm.PersonAbteilungModel.MaxPensum);
            Assert.Equal(30, vm.PersonAbteilungModel.Pensum);
            Assert.Equal(new[] { 7 }, listener.Received);
        }

        [Fact]
        public void DepartmentsAndEmploymentTypes_EditACopyOfTheSelectedRow()
        {
            var abteilung = new Abteilung { AbteilungID = 3, Name = "Pflege" };
            var abteilungen = new AbteilungStammViewModel(null) { ActiveGridItem = abteilung };
            var anstellung = new Anstellung { AnstellungID = 4, Name = "Lehrling" };
            var anstellungen = new AnstellungsStammViewModel(null) { ActiveGridItem = anstellung };

            // The selection must be a separate object with equal values, not the grid row itself.
            Assert.NotSame(abteilung, abteilungen.SelectedAbteilung);
            Assert.Equal("Pflege", abteilungen.SelectedAbteilung.Name);
            Assert.NotSame(anstellung, anstellungen.SelectedAnstellung);
            Assert.Equal(4, anstellungen.SelectedAnstellung.AnstellungID);
        }

        [Fact]
        public void DutyTimes_KeepHoursAndFromToInStep()
        {
            // 07:15 to 16:45 spans 9.5 hours.
            var model = new DienstZeitWizardZeitModel { Von = "07:15", Bis = "16:45" };
            Assert.Equal(9.5, model.Zeit);

            // After Zeit is set to 8.25 the test expects both ends to move: 07:00 to 15:15 is 8
            // hours 15 minutes.
            model.Zeit = 8.25;
            Assert.Equal("07:00", model.Von);
            Assert.Equal("15:15", model.Bis);
        }

        [Fact]
        public void PublicHolidays_OfferFiveYearsBeforeToSevenAfterTheOpenYear()
        {
            var common = new Fake<ICommonDataAccess>();
            common.On["GetActiveJahr"] = a => 2024;
            var vm = new FeiertageStammViewModel(null);
            vm.ServiceLocator.RegisterService(common.Object);

            // With open year 2024, 2019 is five years before it and the thirteenth value, 2031, is
            // seven years after it.
            Assert.Equal(Enumerable.Range(2019, 13), vm.Years);
        }

        [Fact]
        public void PlanningYears_NextYearCarriesTheSaldosOverFromTheOpenYear()
        {
            var common = new Fake<ICommonDataAccess>();
            common.On["GetActiveJahrId"] = a => 5;
            // The next year is GetMaxYear plus one, 2025, and the saldos are carried from the
            // active year id 5.
            common.On["GetMaxYear"] = a => 2024;
            common.On["CreateNewYear"] = a => true;
            var vm = new PlanungsJahrStammViewModel(null);
            vm.ServiceLocator.RegisterService(common.Object);

            Assert.True(vm.CreateNextYear());
            Assert.Contains("CreateNewYear(2025)", common.Calls);
            Assert.Contains("SetPersonZeiten(5)", common.Calls);
        }

        [Fact]
        public void PlanningYears_ReactivatingAYearMovesTheProgramToIt()
        {
            var common = new Fake<ICommonDataAccess>();
            common.On["GetActiveJahr"] = a => 2023;
            common.On["GetActiveJahrId"] = a => 4;
            var vm = new PlanungsJahrStammViewModel(null);
            vm.ServiceLocator.RegisterService(common.Object);
            // Only an inactive year is set up for reactivation here.
            vm.SelectedYear = new PlanYear { JahrId = 4, Jahr = 2023, Status = enStatus.Inactive };
            // The global settings are saved here and restored in the finally block, so later tests
            // do not see year 2023.
            var settings = SettingsProvider.Settings;
            SettingsProvider.Settings = new Settings { Year = 2024, YearId = 5 };
            try
            {
                vm.ReactivateCommand.Execute(null);

                Assert.Contains("ReactivateYear(2023)", common.Calls);
                // The new year and id match the fake's GetActiveJahr and GetActiveJahrId answers.
                Assert.Equal(2023, SettingsProvider.Settings.Year);
                Assert.Equal(4, SettingsProvider.Settings.YearId);
            }
            finally
            {
                SettingsProvider.Settings = settings;
            }
        }

        [Fact]
        public void DaysInMonth_SelectsTheMonthOfThePlan()
        {
            var common = new Fake<ICommonDataAccess>();
            // Three months with AtIds 11 to 13.
            common.On["GetActiveMonths"] = a => new[] { 11, 12, 13 }.Select(id => new PlanMonth { AtId = id }).ToList();
            var vm = new EditDaysInMonthViewModel(null);
            vm.ServiceLocator.RegisterService(common.Object);

            // The list has no index 12, so the expected result shows the month is chosen by AtId,
            // not by position.
            vm.SelectMonth(12);

            Assert.Equal(12, vm.SelectedMonth.AtId);
        }

        [Fact]
        public void PlanLayout_TeamsKeepTheOrderTheUserGivesThem()
        {
            var teams = new[] { "A", "B", "C" }.Select(n => new Abteilung { Name = n }).ToList();
            // C, at index 2, is selected; moving it up swaps it with B, which gives "ACB".
            var vm = new AddAbteilungToSchemaViewModel(null) { AbteilungenZugeteilt = teams, SelectedAbteilungZugeteilt = teams[2] };

            vm.MoveUpCommand.Execute(null);

            Assert.Equal("ACB", string.Concat(vm.AbteilungenZugeteilt.Select(a => a.Name)));
        }
    }
}
