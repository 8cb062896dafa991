using System;
using JalleRio.Alnofen.CarmenSystem.Modules;

namespace Carmen;

/// <summary>
/// The start of Carmen: <c>Carmen.exe [Module]</c>, with a <see cref="ModulesEnum"/> name (default Server).
/// </summary>
public static class Program
{
    [STAThread]
    public static int Main(string[] args)
    {
        if (!TryGetModule(args, out ModulesEnum module))
        {
            Console.Error.WriteLine($"Onbekende module '{args[0]}'. Kies uit: {string.Join(", ", Enum.GetNames(typeof(ModulesEnum)))}");
            return 2;
        }
        Console.WriteLine($"Carmen {module}");
        return 0;
    }

    /// <summary>
    /// The module named by the first argument (case-insensitive), or Server when none is given.
    /// </summary>
    public static bool TryGetModule(string[] args, out ModulesEnum module)
    {
        module = ModulesEnum.Server;
        return args.Length == 0 || (Enum.TryParse(args[0], true, out module) && module != ModulesEnum.Unknown && Enum.IsDefined(typeof(ModulesEnum), module));
    }
}
