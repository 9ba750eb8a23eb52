/*
 * Builds the name-to-shape dictionary that LayoutGeom.LoadLayoutGeoms stores and GetGeom searches.
 * Each call makes a new dictionary and fills it through AddBasicGeoms. Every entry starts from a
 * fresh LayoutGeom and changes only the fields set here, so CompressZ stays on and RestrictZ off
 * throughout. Centers are given before ResetCenter adds 100 to X and Y, so a center of 0 ends up
 * at 100 with zero offsets.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CylaTro {
    public static class LayoutGeomGenerator {

        public static Dictionary<string, LayoutGeom> LoadLayoutGeoms() {

            var allLayoutGeoms = new Dictionary<string, LayoutGeom>();


            AddBasicGeoms(ref allLayoutGeoms);

            return allLayoutGeoms;


        }

        /// <summary>
        /// Dictionary.Add throws an ArgumentException on a repeated key, so each new entry needs a
        /// name not used above.
        /// </summary>
        private static void AddBasicGeoms(ref Dictionary<string, LayoutGeom> allLayoutGeoms) {

            // "default" keeps every field default: a play-area shape that avoids edges and has no
            // inner exclusion. GetGeom falls back to it for unknown names, so it must stay in the
            // dictionary.
            var geom = new LayoutGeom();
            allLayoutGeoms.Add("default", geom);

            geom = new LayoutGeom();
            // Zone placement replaces the Radius setting with the reference body's radius. It
            // keeps the default center of 100, which gives (200, 200) plus offsets after
            // ResetCenter.
            geom.GeomType = LayoutGeom.GeomTypes.Zone;
            geom.AvoidEdges = false;

            allLayoutGeoms.Add("zone", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.PlayArea;
            // Whole-area placement that may land up to one body diameter past each side. The
            // center has no effect while the inner radius is 0.
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);

            allLayoutGeoms.Add("playarea", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.PlayArea;
            // Same as "playarea", but the body stays fully inside the sides.
            geom.AvoidEdges = true;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);

            allLayoutGeoms.Add("playareaship", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.PlayArea;
            geom.AvoidEdges = true;
            // Rejects play-area draws within 70 of (100, 100) plus offsets. After the last attempt
            // the final draw is used anyway, so the exclusion is not guaranteed.
            geom.InnerRadius = new RandomDouble(70);
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);

            allLayoutGeoms.Add("playareaedges", geom);

            geom = new LayoutGeom();
            // Each "clusterA-B" entry below is a shell with inner radius A and outer radius B.
            // Plain "cluster" has only the strict test against an inner radius of 0.
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(150, 150);

            allLayoutGeoms.Add("cluster", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(150, 150);
            // Shell from 50 to 150. In 3D with ZFactor 1, about half of the cube draws fall in it,
            // since pi/6 times 26/27 is about 0.50.
            geom.InnerRadius = new RandomDouble(50, 50);

            allLayoutGeoms.Add("cluster50-150", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(150, 150);
            geom.InnerRadius = new RandomDouble(30, 30);

            allLayoutGeoms.Add("cluster30-150", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(180, 180);
            geom.InnerRadius = new RandomDouble(30, 30);

            allLayoutGeoms.Add("cluster30-180", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            // Unlike the cluster entries above, these radii pass one argument to RandomDouble;
            // what each constructor form yields is set by RandomDouble.
            geom.Radius = new RandomDouble(30);
            geom.InnerRadius = new RandomDouble(0);

            allLayoutGeoms.Add("cluster00-30", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(90);
            geom.InnerRadius = new RandomDouble(0);

            allLayoutGeoms.Add("cluster00-90", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(120);
            geom.InnerRadius = new RandomDouble(0);

            allLayoutGeoms.Add("cluster00-120", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(180, 180);
            geom.InnerRadius = new RandomDouble(60, 60);

            allLayoutGeoms.Add("cluster60-180", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(60, 60);
            geom.InnerRadius = new RandomDouble(30, 30);

            allLayoutGeoms.Add("cluster30-60", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(180, 180);
            geom.InnerRadius = new RandomDouble(80, 80);

            allLayoutGeoms.Add("cluster80-180", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Cuboid;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0);
            geom.CenterY = new RandomDouble(-50);
            geom.CenterZ = new RandomDouble(0);
            geom.XThickness = new RandomDouble(200);
            // Worked with zero offsets: center Y -50 becomes 50 and y spans ±50, so py covers 0 to
            // 100. Center X 0 becomes 100 with ±100, so px covers 0 to 200. The z half-range is
            // 100, scaled by ZFactor.
            geom.YThickness = new RandomDouble(100);
            geom.ZThickness = new RandomDouble(200);


            allLayoutGeoms.Add("backhalf", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Cuboid;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0);
            geom.CenterY = new RandomDouble(-80);
            geom.CenterZ = new RandomDouble(0);
            geom.XThickness = new RandomDouble(200);
            // Center Y -80 becomes 20 and y spans ±80, so py covers -60 to 100. That is the same
            // upper edge as "backhalf", reaching 60 further down.
            geom.YThickness = new RandomDouble(160);
            geom.ZThickness = new RandomDouble(200);


            allLayoutGeoms.Add("backhalfextended", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Cuboid;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0);
            geom.CenterY = new RandomDouble(0);
            geom.CenterZ = new RandomDouble(0);
            geom.XThickness = new RandomDouble(200);
            // A strip centered at y 100, covering 85 to 115 with zero offsets.
            geom.YThickness = new RandomDouble(30);
            geom.ZThickness = new RandomDouble(200);


            allLayoutGeoms.Add("middlerowthin", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Cuboid;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0);
            geom.CenterY = new RandomDouble(-70);
            geom.CenterZ = new RandomDouble(0);
            geom.XThickness = new RandomDouble(200);
            // A strip from y 20 to 40: center -70 becomes 30, with a spread of ±10.
            geom.YThickness = new RandomDouble(20);
            geom.ZThickness = new RandomDouble(200);


            allLayoutGeoms.Add("backrowthin", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            // The radius uses the three-argument RandomDouble form; its meaning lies in
            // RandomDouble.
            geom.Radius = new RandomDouble(0, 80, 5);

            allLayoutGeoms.Add("nearcenter", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            // Keeps the body within 1 unit of (100, 100) plus offsets, since the outer bound is
            // strict.
            geom.Radius = new RandomDouble(1);

            allLayoutGeoms.Add("atcenter", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            // Center X 200 becomes 300 after ResetCenter. With edge filtering off, the draw is
            // never checked against the system boundary.
            geom.CenterX = new RandomDouble(200, 200);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(20);

            allLayoutGeoms.Add("farright", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            // Center X -200 becomes -100, with a radius of 20.
            geom.CenterX = new RandomDouble(-200, -200);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(20);

            allLayoutGeoms.Add("farleft", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            // Center X 100 becomes 200. The radius of 1 keeps the body very close to that spot,
            // but it is still sampled, unlike the "point" shape.
            geom.CenterX = new RandomDouble(100);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(1);

            allLayoutGeoms.Add("middleright", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            // Center X -100 becomes 0.
            geom.CenterX = new RandomDouble(-100);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(1);

            allLayoutGeoms.Add("middleleft", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0);
            // Center (0, 90) becomes (100, 190). A radius of 10 lets y reach up to 200.
            geom.CenterY = new RandomDouble(90);
            geom.CenterZ = new RandomDouble(0);
            geom.Radius = new RandomDouble(10);

            allLayoutGeoms.Add("atmiddleedge", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(10);
            // Center (10, 80) becomes (110, 180), with a radius of 5.
            geom.CenterY = new RandomDouble(80);
            geom.CenterZ = new RandomDouble(0);
            geom.Radius = new RandomDouble(5);

            allLayoutGeoms.Add("atmiddleedgeish", geom);

            geom = new LayoutGeom();
            // No sampling: the body goes straight to (100, 100) plus offsets, with z taken from
            // the center even in 2D.
            geom.GeomType = LayoutGeom.GeomTypes.Point;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0);
            geom.CenterY = new RandomDouble(0);
            geom.CenterZ = new RandomDouble(0);

            allLayoutGeoms.Add("point", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            // Center (90, 90) becomes (190, 190). A radius of 10 reaches up to 200 on both axes.
            geom.CenterX = new RandomDouble(90);
            geom.CenterY = new RandomDouble(90);
            geom.CenterZ = new RandomDouble(0);
            geom.Radius = new RandomDouble(10);

            allLayoutGeoms.Add("atcorner", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            // Shell from 15.01 to 30.01. Both bounds are strict, so a sample exactly on either is
            // rejected.
            geom.Radius = new RandomDouble(30.01);
            geom.InnerRadius = new RandomDouble(15.01);

            allLayoutGeoms.Add("close", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            // Shell from 30.01 to 60.01. Its inner bound equals the outer bound of "close", and
            // with strict tests the two shells share no sample.
            geom.Radius = new RandomDouble(60.01);
            geom.InnerRadius = new RandomDouble(30.01);

            allLayoutGeoms.Add("close1", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            // Two-argument radius with inner radius 0, so any draw at a nonzero distance inside
            // the radius passes.
            geom.Radius = new RandomDouble(1, 5);

            allLayoutGeoms.Add("center", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            geom.Radius = new RandomDouble(160, 160);
            geom.InnerRadius = new RandomDouble(100);
            // A 100 to 160 shell cut to a slab of half-width 10 in 3D. Example with reference
            // direction (0, 0, 1): the offset (120, 0, 5) has squared distance 14425, between
            // 10000 and 25600, and height 5, so it is accepted.
            geom.TruncateSphere = true;
            geom.MaxHeightAboveRefPlane = new RandomDouble(10, 10);
            allLayoutGeoms.Add("ring", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            // A thin shell from 100 to 105: the shell test is strict on both sides, so the outer
            // radius must be above the inner one for any sample to be accepted.
            geom.Radius = new RandomDouble(105);
            // Before z scaling and the slab test, only about 7% of cube draws fall in this shell.
            // The slab removes more, so the attempt limit matters most for entries like this.
            geom.InnerRadius = new RandomDouble(100);
            geom.TruncateSphere = true;
            geom.MaxHeightAboveRefPlane = new RandomDouble(10, 10);
            allLayoutGeoms.Add("ring100", geom);

            geom = new LayoutGeom();
            geom.GeomType = LayoutGeom.GeomTypes.Sphere;
            geom.AvoidEdges = false;
            geom.CenterX = new RandomDouble(0, 0);
            geom.CenterY = new RandomDouble(0, 0);
            geom.CenterZ = new RandomDouble(0, 0);
            // The widest ring: a shell from 30 to 260 cut to the same ±10 slab, with the sampling
            // cube spanning ±260 on each axis.
            geom.Radius = new RandomDouble(260);
            geom.InnerRadius = new RandomDouble(30);
            geom.TruncateSphere = true;
            geom.MaxHeightAboveRefPlane = new RandomDouble(10, 10);
            allLayoutGeoms.Add("innerring", geom);
        }


    }
}
