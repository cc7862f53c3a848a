// Does the host program's part: calls the plug-in's draw method named by the first argument
// with key=value parameters, then prints what the stand-in drawing holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using MainFormWithIterface;
using Mrx.Plugin;

namespace Example
{
	static class Program
	{
		static int Main(string[] args)
		{
			IDrawMethod plugin = new DrawMethod_SJY.DrawMethod_SJY();
			var method = plugin.DrawMethod();
			if (args.Length == 0 || !method.names.Contains(args[0]))
			{
				Console.Error.WriteLine("No draw method " + args.FirstOrDefault() + "; on offer: " + string.Join(", ", method.names));
				return 2;
			}
			// A value that parses as a number is a double parameter, any other a string parameter
			var string_parameter = new Dictionary<string, string>();
			var double_parameter = new Dictionary<string, double>();
			foreach (var arg in args.Skip(1))
			{
				string[] pair = arg.Split(new[] { '=' }, 2);
				if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
					double_parameter[pair[0]] = value;
				else
					string_parameter[pair[0]] = pair[1];
			}
			try
			{
				method.action(string_parameter, double_parameter, new List<ulong>());
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
				return 1;
			}
			foreach (var item in Tools.Drawing)
			{
				var o = item.Value;
				var (min, max) = o.Extents;
				Console.WriteLine($"{item.Key} {o.Kind} extents {Show(min)} to {Show(max)} colour {o.Color}");
				foreach (var x in o.XData)
					Console.WriteLine($"	{x.Key}={x.Value}");
			}
			return 0;
		}

		static string Show(Point p)
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", p.X, p.Y, p.Z);
		}
	}
}
