// Stand-in for the CAD's Mrx.Plugin API: a drawing held in memory, objects by id.
using System;
using System.Collections.Generic;
using System.Linq;
namespace Mrx.Plugin
{
    public struct Point
    {
        public double x, y, z;
        public Point(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
    }

    public class DrawingObject
    {
        public List<Point[]> Sections = new List<Point[]>();
        public List<KeyValuePair<string, string>> XData = new List<KeyValuePair<string, string>>();
        public byte R, G, B;
    }

    public static unsafe class CCreateObject
    {
        public static Dictionary<ulong, DrawingObject> Drawing = new Dictionary<ulong, DrawingObject>();
        static ulong lastId;

        static ulong Add(DrawingObject o)
        {
            Drawing[++lastId] = o;
            return lastId;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            var points = new Point[count];
            fixed (Point* p = &first)
                for (int i = 0; i < count; i++)
                    points[i] = p[i];
            var o = new DrawingObject();
            o.Sections.Add(points);
            return Add(o);
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            var o = new DrawingObject();
            fixed (ulong* ids = &first)
                for (int i = 0; i < count; i++)
                    o.Sections.AddRange(Drawing[ids[i]].Sections.Select(s => (Point[])s.Clone()));
            return Add(o);
        }

        public static void ObjectDelete(ulong id) => Drawing.Remove(id);

        // Turns the object by angle radians about the Z axis through the origin.
        public static void ObjectTransform_Z(ulong id, double angle) =>
            Map(id, p => new Point(p.x * Math.Cos(angle) - p.y * Math.Sin(angle), p.x * Math.Sin(angle) + p.y * Math.Cos(angle), p.z));

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Map(id, p => new Point(p.x + to.x - from.x, p.y + to.y - from.y, p.z + to.z - from.z));

        static void Map(ulong id, Func<Point, Point> f)
        {
            foreach (var s in Drawing[id].Sections)
                for (int i = 0; i < s.Length; i++)
                    s[i] = f(s[i]);
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) =>
            CCreateObject.Drawing[id].XData.Add(new KeyValuePair<string, string>(key, value));

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            var o = CCreateObject.Drawing[id];
            o.R = r; o.G = g; o.B = b;
        }
    }
}
