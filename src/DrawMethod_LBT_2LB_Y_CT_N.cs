/*
 * Builds an H-shaped slab as a 3D solid from named dimensions. The returned lambda draws two
 * identical closed outlines at depths H and H+H2 and mirrors them through the origin. It lofts a
 * solid between the outlines, deletes them, then rotates and places the solid. Every input value
 * is attached to the solid as extended data, and the solid is coloured from the "color" entry.
 */
using MainFormWithIterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Mrx.Plugin;
namespace DrawMethod_LBT_2LB_Y_CT_N
{
    public class DrawMethod_LBT_2LB_Y_CT_N : IDrawMethod
    {
        /// <summary>
        /// Returns the name this drawing is listed under, together with the lambda that draws it; a
        /// missing key in s or d makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> method) DrawMethod()
        {
            return (new string[] { "LBT_2LB_Y_CT_N" }, (s, d, tempIds) =>
            {
                double H = d["CTH1"];
                double H2 = d["CTH2"];
                double L1 = d["CTL1"];
                double L2 = d["CTL2"];
                double L3 = d["CTL3"];
                double W1 = d["CTW1"];
                double W2 = d["CTW2"];
                double W3 = d["CTW3"];
                // The angle is supplied in degrees; it is converted to radians here.
                double a = d["a"] * Math.PI / 180;
                // The widths are divided by sin(a) to get the x span along the skewed line: a=90°
                // gives A=W1, and a=30° gives A=2*W1.
                double A = W1 / Math.Sin(a);
                double A2 = W3 / Math.Sin(a);
                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                // With a=90°, a-π/2 is zero, so rotate equals the 北偏角 value unchanged.
                double rotate = d["北偏角"] + a - Math.PI / 2;
                // Two legs of width W2 and length 2*L2+L3, separated by a gap of A2, joined by a
                // crossbar of length L3.
                Point[] pts = new Point[]//一侧
                {
                    new Point(-A-2*W2-A2,-(2*L2+L3-L1),-H),
                    new Point(-A-  W2-A2,-(2*L2+L3-L1),-H),
                    new Point(-A-  W2-A2,-(L2+L3-L1),-H),
                    new Point(-A-  W2,-(L2+L3-L1),-H),
                    new Point(-A-  W2,-(2*L2+L3-L1),-H),
                    new Point(-A,-(2*L2+L3-L1),-H),
                    new Point(-A,L1,-H),
                    new Point(-A-  W2,L1,-H),
                    new Point(-A-  W2,L1-L2,-H),
                    new Point(-A-  W2-A2,L1-L2,-H),
                    new Point(-A-  W2-A2,L1,-H),
                    new Point(-A-2*W2-A2,L1,-H)
                };
                // Same outline shifted down by H2, so the loft makes a prism H2 thick.
                Point[] pts2 = new Point[]//层高1
                {
                    new Point(-A-2*W2-A2,-(2*L2+L3-L1),-H-H2),
                    new Point(-A-  W2-A2,-(2*L2+L3-L1),-H-H2),
                    new Point(-A-  W2-A2,-(L2+L3-L1),-H-H2),
                    new Point(-A-  W2,-(L2+L3-L1),-H-H2),
                    new Point(-A-  W2,-(2*L2+L3-L1),-H-H2),
                    new Point(-A,-(2*L2+L3-L1),-H-H2),
                    new Point(-A,L1,-H-H2),
                    new Point(-A-  W2,L1,-H-H2),
                    new Point(-A-  W2,L1-L2,-H-H2),
                    new Point(-A-  W2-A2,L1-L2,-H-H2),
                    new Point(-A-  W2-A2,L1,-H-H2),
                    new Point(-A-2*W2-A2,L1,-H-H2)
                };
                //镜像
                for (int i = 0; i < pts.Length; i++)
                {
                    pts[i].x *= -1;
                }
                //层高处
                for (int i = 0; i < pts2.Length; i++)
                {
                    pts2[i].x *= -1;
                }
                //绕x轴镜像
                pts = pts.Select((n) => new Point(n.x, -n.y, n.z)).ToArray();
                // Negating both x and y equals a 180° turn about Z, so each outline keeps its
                // original winding.
                pts2 = pts2.Select((n) => new Point(n.x, -n.y, n.z)).ToArray();

                var p1 = CCreateObject.CreatePline(ref pts[0], pts.Length, true);
                var p2 = CCreateObject.CreatePline(ref pts2[0], pts2.Length, true);
                var profiles = new UInt64[] { p1, p2 };
                // The slab is lofted from the upper outline to the lower one.
                var solid = CCreateObject.LoftSolid(ref profiles[0], profiles.Length);
                CCreateObject.ObjectDelete(p1);
                CCreateObject.ObjectDelete(p2);
                // The solid is rotated before it is moved from the origin to (x, y, z).
                CCreateObject.ObjectTransform_Z(solid, rotate);
                CCreateObject.ObjectMove(solid, new Point(0, 0, 0), new Point(x, y, z));
                foreach (var item in s)
                {
                    Tools.AddXData(solid, item.Key, item.Value);
                }
                foreach (var item in d)
                {
                    // Numbers are stored as text, and the angle keeps its original degree value.
                    Tools.AddXData(solid, item.Key, item.Value.ToString());
                }
                var c = (System.Drawing.Color)new WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(solid, c.R, c.G, c.B);
            });
        }
    }
}
