// The SJY job as the host program joins it, on the stand-in drawing; the drawing is shared,
// so the tests stay in one class.
using System;
using System.Collections.Generic;
using System.Linq;

using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

namespace Tests
{
	public class DrawMethodTests
	{
		static Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> Action()
		{
			IDrawMethod plugin = new DrawMethod_SJY.DrawMethod_SJY();
			var method = plugin.DrawMethod();
			Assert.Equal(new[] { "SJY" }, method.names);
			return method.action;
		}

		static Dictionary<string, double> Sizes()
		{
			return new Dictionary<string, double> {
				{ "h", 2 }, { "H1", 0.3 }, { "H2", 1.5 }, { "H3", 0.4 }, { "L", 3 }, { "L1", 10 }, { "W", 2 }, { "WW", 1.2 },
				{ "va", 5 }, { "x", 100 }, { "y", 200 }, { "z", -5 }, { "北偏角", 90 }
			};
		}

		[Fact]
		public void DrawsOneTaggedColouredSolidAtItsPlaceAndBearing()
		{
			var strings = new Dictionary<string, string> { { "name", "SJY-1" }, { "color", "Orange" } };
			var doubles = Sizes();
			var before = Tools.Drawing.Keys.ToList();
			Action()(strings, doubles, new List<ulong>());

			var solid = Assert.Single(Tools.Drawing, o => !before.Contains(o.Key)).Value;
			Assert.Equal(before.Count + 1, Tools.Drawing.Count);
			Assert.Equal("Solid", solid.Kind);
			var xdata = strings.Concat(doubles.Select(d => new KeyValuePair<string, string>(d.Key, d.Value.ToString())));
			Assert.Equal(xdata, solid.XData);
			Assert.Equal((255, 165, 0), solid.Color);

			// Before the turn: x from L1 to L1 + (L + 2(t + c) - t) + 4, y within the slab's (W + 1.4) / 2,
			// z from h + L1·tan(va) to that plus H1 + H2 + H3
			double top = 2 + 10 * Math.Tan(5 * Math.PI / 180);
			double far = 10 + (3 + 2 * 0.7 - 0.1) + 4, half = (2 + 1.4) / 2;
			// A quarter turn takes (x, y) to (-y, x), then the move to (100, 200, -5)
			var (min, max) = solid.Extents;
			Assert.Equal(new[] { 100 - half, 200 + 10, top - 5 }, new[] { min.X, min.Y, min.Z }, new Near());
			Assert.Equal(new[] { 100 + half, 200 + far, top + 0.3 + 1.5 + 0.4 - 5 }, new[] { max.X, max.Y, max.Z }, new Near());
		}

		[Fact]
		public void MissingSizeThrowsAndDrawsNothing()
		{
			var doubles = Sizes();
			doubles.Remove("h");
			int count = Tools.Drawing.Count;
			Assert.Throws<KeyNotFoundException>(() => Action()(new Dictionary<string, string> { { "color", "Red" } }, doubles, new List<ulong>()));
			Assert.Equal(count, Tools.Drawing.Count);
		}

		class Near : IEqualityComparer<double>
		{
			public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
			public int GetHashCode(double a) { return 0; }
		}
	}
}
