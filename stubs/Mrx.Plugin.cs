// Stand-in for the CAD host's plug-in API; the CAD host is not here.
// It keeps the drawing in memory by handle and does no solid modelling: each object keeps
// its kind, the points it was made from (turned and moved with it), its xdata and colour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
	public struct Point
	{
		public double X, Y, Z;
		public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
	}

	public class DrawObject
	{
		public string Kind;
		public List<Point> Points;
		public List<KeyValuePair<string, string>> XData = new List<KeyValuePair<string, string>>();
		public (int R, int G, int B)? Color;
		// The smallest and largest corner of the box around the points
		public (Point min, Point max) Extents => (
			new Point(Points.Min(p => p.X), Points.Min(p => p.Y), Points.Min(p => p.Z)),
			new Point(Points.Max(p => p.X), Points.Max(p => p.Y), Points.Max(p => p.Z)));
	}

	public static unsafe class CCreateObject
	{
		static ulong lastHandle;

		static ulong Add(string kind, IEnumerable<Point> points)
		{
			Tools.Drawing[++lastHandle] = new DrawObject { Kind = kind, Points = points.ToList() };
			return lastHandle;
		}

		// Arrays arrive as a ref to their first item and a count
		static T[] Read<T>(ref T first, int count) where T : unmanaged
		{
			var items = new T[count];
			fixed (T* p = &first)
				for (int i = 0; i < count; i++) items[i] = p[i];
			return items;
		}

		public static ulong CreatePline(ref Point first, int count, bool closed)
		{
			return Add("Pline", Read(ref first, count));
		}

		public static ulong LoftSolid(ref ulong first, int count)
		{
			return Add("Solid", Read(ref first, count).SelectMany(h => Tools.Drawing[h].Points));
		}

		// The result takes the points of its first kept operands; all operands leave the drawing
		static ulong Combine(ulong[] operands, int kept)
		{
			var points = operands.Take(kept).SelectMany(h => Tools.Drawing[h].Points).ToList();
			foreach (var h in operands) Tools.Drawing.Remove(h);
			return Add("Solid", points);
		}

		// The first operand minus the rest
		public static ulong BoolDiff(ref ulong first, int count)
		{
			return Combine(Read(ref first, count), 1);
		}

		public static ulong BoolUnion(ref ulong first, int count)
		{
			return Combine(Read(ref first, count), count);
		}

		public static void ObjectDelete(ulong id)
		{
			Tools.Drawing.Remove(id);
		}

		static void Edit(ulong id, Func<Point, Point> change)
		{
			var o = Tools.Drawing[id];
			o.Points = o.Points.Select(change).ToList();
		}

		// A turn about the Z axis through the origin, the angle in degrees
		public static void ObjectTransform_Z(ulong id, double angle)
		{
			double radians = angle * Math.PI / 180, cos = Math.Cos(radians), sin = Math.Sin(radians);
			Edit(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
		}

		public static void ObjectMove(ulong id, Point from, Point to)
		{
			Edit(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
		}
	}

	public static class Tools
	{
		// The drawing: every object by handle, for the example and the tests to read
		public static readonly Dictionary<ulong, DrawObject> Drawing = new Dictionary<ulong, DrawObject>();

		public static void AddXData(ulong id, string key, string value)
		{
			Drawing[id].XData.Add(new KeyValuePair<string, string>(key, value));
		}

		public static void SetObjectColor(ulong id, int r, int g, int b)
		{
			Drawing[id].Color = (r, g, b);
		}
	}
}
