/*
 * Checks Program.TryGetModule: no arguments give the Server module, "builder" maps to Builder
 * despite its case, and "Radio", an unknown name and a number are all refused.
 */
using JalleRio.Alnofen.CarmenSystem.Modules;
using Xunit;

namespace Carmen.Tests;

public class ProgramTests
{
    [Fact]
    public void The_module_argument_selects_a_module_and_defaults_to_the_server()
    {
        Assert.True(Program.TryGetModule(new string[0], out ModulesEnum module));
        Assert.Equal(ModulesEnum.Server, module);
        Assert.True(Program.TryGetModule(new[] { "builder" }, out module));
        Assert.Equal(ModulesEnum.Builder, module);
        Assert.False(Program.TryGetModule(new[] { "Radio" }, out _));
        Assert.False(Program.TryGetModule(new[] { "Unknown" }, out _));
        Assert.False(Program.TryGetModule(new[] { "99" }, out _));
    }
}
