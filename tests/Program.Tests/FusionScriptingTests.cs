using System.IO;
using Fusion.Scripting;
using Xunit;

namespace Program.Tests
{
    /** An entry whose parameter is no object the host hands over. */
    public static class WrongParameterEntry
    {
        [Main]
        public static bool TakesNumber(int n) => n > 0;
    }

    public class FusionScriptingTests
    {
        private static readonly string gkRoomScripts = HostRun.Bin("Zensania.Room.Scripts.dll");

        [Fact]
        public void ListShowsEachEntryWithItsKindNameAndParameter()
        {
            Assert.Equal(0, HostRun.Run(out string output, out _, "--list", gkRoomScripts));
            Assert.Contains("MODIFIER\tModifyLength\tModifyLength\tRoomObj", output);
            Assert.Contains("MAIN\tTestRmObject\tTestRmObject\tRoom", output);
            Assert.Contains("MAIN\tExportPrintAreas\tExportPrintAreas\tRoom", output);
            Assert.Equal(3, output.Trim().Split('\n').Length);
        }

        [Fact]
        public void MissingAssemblyGivesScriptManagersLoadError()
        {
            string room = HostRun.Data("003", "room.json");
            Assert.Equal(1, HostRun.Run(out _, out string errors, Path.Combine(Path.GetTempPath(), "NoSuchScripts.dll"), "X", room));
            Assert.StartsWith("Unable to load assembly: ", errors);
            Assert.Equal(1, HostRun.Run(out _, out errors, "--list", Path.Combine(Path.GetTempPath(), "NoSuchScripts.dll")));
            Assert.StartsWith("Unable to load assembly: ", errors);
        }

        [Fact]
        public void EntryWhoseParametersDoNotFitIsRefused()
        {
            string room = HostRun.Data("003", "room.json");
            string before = File.ReadAllText(room);
            Assert.Equal(1, HostRun.Run(out _, out string errors, HostRun.Bin("Program.Tests.dll"), "WrongParameterEntry", room));
            Assert.Equal("Main method has the wrong parameters", errors.Trim());
            Assert.Equal(before, File.ReadAllText(room));
        }

        [Fact]
        public void UnknownEntryIsRefused()
        {
            Assert.Equal(1, HostRun.Run(out _, out string errors, gkRoomScripts, "NoSuchEntry", HostRun.Data("003", "room.json")));
            Assert.Equal("No suitable public static main method is defined: NoSuchEntry", errors.Trim());
        }

        [Fact]
        public void DistanceConvertsBetweenUnits()
        {
            Assert.Equal(25.0, new Distance(Distance.EUnit.MetricCM, 2.5).GetDistanceAs(Distance.EUnit.MetricMM).Value, 9);
            Assert.Equal(2.0, new Distance(Distance.EUnit.MetricMM, 50.8).GetDistanceAs(Distance.EUnit.Imperial32).Value, 9);
            Assert.Equal(1.0, new Distance(Distance.EUnit.Points, 72).GetDistanceAs(Distance.EUnit.Imperial16).Value, 9);
            Assert.Equal(6.0, new Distance(Distance.EUnit.Imperial100, 1).GetDistanceAs(Distance.EUnit.Pica).Value, 9);
            Assert.Equal(1500.0, new Distance(Distance.EUnit.MetricMetre, 1.5).GetDistanceAs(Distance.EUnit.MetricMM).Value, 9);
            Assert.Equal(Distance.EUnit.MetricMicron, new Distance(3).GetDistanceAs(Distance.EUnit.MetricMicron).Units);
        }

        [Fact]
        public void SumAndDifferenceOfMixedUnitsTakeTheFirstOperandsUnits()
        {
            Distance sum = new Distance(Distance.EUnit.MetricMM, 100) + new Distance(Distance.EUnit.MetricCM, 5);
            Assert.Equal(150.0, sum.Value, 9);
            Assert.Equal(Distance.EUnit.MetricMM, sum.Units);
            Distance difference = new Distance(Distance.EUnit.MetricCM, 5) - new Distance(Distance.EUnit.MetricMM, 100);
            Assert.Equal(-5.0, difference.Value, 9);
            Assert.Equal("-5", difference.DistanceAsStr);
        }
    }
}
