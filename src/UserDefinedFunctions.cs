/*
 * Parses well-known text into a geography with the given SRID, returning a null geography when
 * either input is null; if parsing fails with a message containing one error code, the text is
 * parsed as geometry, repaired and parsed again, and other errors are rethrown.
 */
using System;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using Microsoft.SqlServer.Types;

public class UserDefinedFunctions {

    [Microsoft.SqlServer.Server.SqlFunction]
    public static SqlGeography GeographyFromAnyWKT(SqlChars s, SqlInt32 srid) {

        SqlGeography geo = null;

        if (s.IsNull || srid.IsNull) {
            return (SqlGeography.Null);
        }

        try {
            geo = SqlGeography.STGeomFromText(s, srid.Value);
        }
        catch (Exception ex) {
            
            if (ex.Message.Contains("24205")) {
                var geometry=SqlGeometry.STGeomFromText(s, srid.Value);
                // MakeValid repairs the planar shape, and the union with its own start point is
                // what gets turned back into text for the second geography parse.
                geometry=geometry.MakeValid().STUnion(geometry.STStartPoint());
                geo=SqlGeography.STGeomFromText(geometry.STAsText(), srid.Value);
                return(geo);
            }

            throw ex;
        }
       
        return (geo);
    }
}
