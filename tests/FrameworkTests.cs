/*
 * Checks the module framework without any UI. The static constructor hands this test assembly to
 * ModuleInfoCollection.LoadAssembly, so that EchoModule can be reached by the name
 * "Tests.EchoModule". The facts then route actions to it by name, raise events on the default
 * module, and convert reminder times between text and minutes.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Library.FormLibrary;
using Xunit;

namespace Tests
{
    [Module("Tests.EchoModule")]
    public class EchoModule : BaseClass
    {
        public EchoModule()
        {
            // Returns the very EventArgs it receives, so the first fact can use Assert.Same to
            // prove the answer came from this handler.
            AddSupportedAction("Echo", (key, sender, e) => e);
            // Registered for the item type string only; the fact expects the same key asked with
            // int as the item type to give null.
            AddSupportedAction<string, StandardKeys>(StandardKeys.View, (key, sender, e) => new EventArgs());
        }
    }

    public class FrameworkTests
    {
        /// <summary>
        /// A static constructor runs once, before the class is first used, while xUnit builds a new
        /// instance for every test, so the assembly is loaded a single time.
        /// </summary>
        static FrameworkTests()
        {
            ModuleInfoCollection.InstanceOf().LoadAssembly(typeof(FrameworkTests).Assembly);
        }

        [Fact]
        public void ActionReachesTheHandlerItsModuleRegisteredAndReturnsItsAnswer()
        {
            EventArgs args = new EventArgs();
            Assert.Same(args, Actions.PerformAction("Tests.EchoModule", "Echo", this, args));
            IModule module = ModuleInfoCollection.InstanceOf()["Tests.EchoModule"].PrimaryModule;
            Assert.IsType<EchoModule>(module);
            Assert.NotNull(module.PerformAction<string, StandardKeys>(StandardKeys.View, this, null));
            // The same key for another item type, an unknown key and an unknown module give nothing.
            Assert.Null(module.PerformAction<int, StandardKeys>(StandardKeys.View, this, null));
            Assert.Null(Actions.PerformAction("Tests.EchoModule", "Unknown", this, args));
            Assert.Null(Actions.PerformAction("Tests.NoSuchModule", "Echo", this, args));
        }

        [Fact]
        public void RaisedEventReachesEveryHandlerAddedForItsKey()
        {
            List<string> calls = new List<string>();
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("Tests.Event", (k, s, e) => { calls.Add("first"); return null; });
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("Tests.Event", (k, s, e) => { calls.Add("second"); return null; });
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("Tests.Other", (k, s, e) => { calls.Add("other"); return null; });
            ModuleInfoCollection.DefaultModule.RaiseEvent("Tests.Event", this, EventArgs.Empty);
            Assert.Equal(new[] { "first", "second" }, calls);
        }

        /// <summary>
        /// Minutes are 60 per hour and 1440 per day, so 2 days is 2 × 1440 = 2880 and 1 week is 7 ×
        /// 1440 = 10080. The value 90 is expected back as "90 minutes", not in hours.
        /// </summary>
        [Theory]
        [InlineData("0 minutes", 0)]
        [InlineData("1 hour", 60)]
        [InlineData("90 minutes", 90)]
        [InlineData("2 days", 2880)]
        [InlineData("1 week", 10080)]
        public void ReminderTimeTextsGoBothWays(string text, int minutes)
        {
            Assert.Equal(TimeSpan.FromMinutes(minutes), ReminderUtils.StringToTimeSpan(text));
            Assert.Equal(text, ReminderUtils.TimeMinutesToString(minutes));
        }
    }
}
