// Stand-in for Microsoft.SqlServer.Types (Windows-only spatial code), on NetTopologySuite.
using System;
using System.Data.SqlTypes;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Utilities;
using NetTopologySuite.IO;
namespace Microsoft.SqlServer.Types;

public static class SqlGeometry {
    public static Geometry STGeomFromText(SqlChars s, int srid) { var g = new WKTReader().Read(new string(s.Value)); g.SRID = srid; return g; }
    public static Geometry MakeValid(this Geometry g) => GeometryFixer.Fix(g);
    public static Geometry STStartPoint(this Geometry g) => g.Factory.CreatePoint(g.Coordinate);
    public static Geometry STUnion(this Geometry g, Geometry other) { var u = g.Union(other); u.Normalize(); return u.Reverse(); }
    public static SqlChars STAsText(this Geometry g) => new SqlChars(g.AsText());
}

public class SqlGeography {
    Geometry g;
    /// <summary>
    /// Gives a plain null reference in this stub, unlike Microsoft.SqlServer.Types, where Null is
    /// an instance whose IsNull is true.
    /// </summary>
    public static SqlGeography Null => null;
    public static SqlGeography STGeomFromText(SqlChars s, int srid) {
        var g = SqlGeometry.STGeomFromText(s, srid);
        for (int i = 0; i < g.NumGeometries; i++)
            if (g.GetGeometryN(i) is Polygon p && !p.Shell.IsCCW) throw new ArgumentException("24205: the shape exceeds a hemisphere");
        return new SqlGeography { g = g };
    }
    public override string ToString() => g.AsText();
}
