// A small stand-in for Strava's generated Swagger API client (IO.Swagger),
// with only the members the program calls: Configuration.DefaultApiClient.DefaultHeader,
// UploadsApi.CreateUpload and the Upload model (Error, Status).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Newtonsoft.Json;

namespace IO.Swagger.Client
{
    public class ApiClient
    {
        public Dictionary<string, string> DefaultHeader = new Dictionary<string, string>();
    }

    public class Configuration
    {
        public static ApiClient DefaultApiClient = new ApiClient();
    }
}

namespace IO.Swagger.Model
{
    /// <summary>
    /// Only Error and Status here; Strava's model also has id, external_id and activity_id.
    /// </summary>
    public class Upload
    {
        public string Error { get; set; }
        public string Status { get; set; }
    }
}

namespace IO.Swagger.Api
{
    public class UploadsApi
    {
        private readonly string basePath;

        public UploadsApi()
        {
            string configured = System.Configuration.ConfigurationManager.AppSettings["StravaApiBasePath"];
            basePath = (string.IsNullOrEmpty(configured) ? "https://www.strava.com/api/v3" : configured).TrimEnd('/');
        }

        public Upload CreateUpload(Stream file, string name, string description, string trainer, string commute, string dataType, string externalId, string _private)
        {
            using (var client = new HttpClient())
            using (var request = new HttpRequestMessage(HttpMethod.Post, basePath + "/uploads"))
            using (var form = new MultipartFormDataContent())
            {
                foreach (var header in Configuration.DefaultApiClient.DefaultHeader)
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);

                var fileStream = file as FileStream;
                form.Add(new StreamContent(file), "file", fileStream != null ? Path.GetFileName(fileStream.Name) : "file");
                AddField(form, "name", name);
                AddField(form, "description", description);
                AddField(form, "trainer", trainer);
                AddField(form, "commute", commute);
                AddField(form, "data_type", dataType);
                AddField(form, "external_id", externalId);
                AddField(form, "private", _private);
                request.Content = form;

                using (var response = client.SendAsync(request).Result)
                {
                    string body = response.Content.ReadAsStringAsync().Result;
                    if (!response.IsSuccessStatusCode)
                        throw new Exception("Error calling CreateUpload: " + (int)response.StatusCode + " " + body);
                    return JsonConvert.DeserializeObject<Upload>(body);
                }
            }
        }

        private static void AddField(MultipartFormDataContent form, string key, string value)
        {
            if (value != null)
                form.Add(new StringContent(value), key);
        }
    }
}
