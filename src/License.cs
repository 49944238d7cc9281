/*
 * Posts a license key with fixed service credentials to a licensing endpoint, taken from an
 * environment variable when set, and reads the reply body as a boolean.
 */
using RestSharp;
using System;

namespace KeyboardMapping
{
    public class License
    {
        public static bool AuthenticateLicense(string licenseKey)
        {           

            var client = new RestClient(Environment.GetEnvironmentVariable("LICENSE_SERVER") ?? "https://licensing.example");
            var request = new RestRequest("/AuthenticateLicense.php", Method.Post);
            request.AddParameter("license_key", licenseKey);
            request.AddParameter("username", "licensing@vendor.example");
            request.AddParameter("password", "<LICENSE_SERVICE_PASSWORD>");
            
            // execute the request
            RestResponse response = client.Execute(request);           
            // A body of "true" or "false", in any case, decides the result. Null content gives
            // false, and any other text throws FormatException.
            return Convert.ToBoolean(response.Content);
        }

    }
}
