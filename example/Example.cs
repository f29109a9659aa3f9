/*
 * Converts command-line WKT text and SRID to a geography and prints it.
 */
#:project ../src
using System.Data.SqlTypes;
Console.WriteLine(UserDefinedFunctions.GeographyFromAnyWKT(new SqlChars(args[0]), int.Parse(args[1])));
