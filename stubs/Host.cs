// Stand-in for the host program: loads a draw-method plug-in, calls one method and prints the drawing.
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> method) DrawMethod();
    }

    static class Program
    {
        // MainFormWithIterface.exe PLUGIN.dll NAME key=value ...
        static void Main(string[] args)
        {
            var method = Assembly.LoadFrom(args[0]).GetTypes()
                .Where(t => typeof(IDrawMethod).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => ((IDrawMethod)Activator.CreateInstance(t)).DrawMethod())
                .First(m => m.names.Contains(args[1])).method;
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (var kv in args.Skip(2).Select(a => a.Split(new[] { '=' }, 2)))
            {
                if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
                    d[kv[0]] = v;
                else
                    s[kv[0]] = kv[1];
            }
            method(s, d, new List<ulong>());
            foreach (var o in CCreateObject.Drawing)
            {
                Console.WriteLine($"object {o.Key} colour {o.Value.R},{o.Value.G},{o.Value.B}");
                foreach (var x in o.Value.XData)
                    Console.WriteLine($"  {x.Key}={x.Value}");
                foreach (var section in o.Value.Sections)
                    Console.WriteLine("  " + string.Join(" ", section.Select(p => FormattableString.Invariant($"({p.x:0.###},{p.y:0.###},{p.z:0.###})"))));
            }
        }
    }
}
