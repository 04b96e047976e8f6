/*
 * Returns the "blood_bank" connection string from application configuration.
 */
using System;
using System.Configuration;

public class Common
{
    public static string connect()
    {
        // A missing "blood_bank" entry makes this throw NullReferenceException.
        return ConfigurationManager.ConnectionStrings["blood_bank"].ConnectionString;
    }
}
