/*
 * Uploads a file to a URL as a multipart/form-data POST and turns the JSON reply into an
 * UploadResponse. Post writes each form parameter as its own part, then the file part, then the
 * closing boundary, and authorises with the bearer token kept in the settings. The reply body goes
 * through Unmarshaller, which rejects an empty body before handing it to Json.NET. Every failure
 * shows a message box and returns null, so callers must test for null.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.IO;
using System.Windows.Forms;
using TalviNor.Classes;
using Newtonsoft.Json;

namespace TalviNor
{
    class Http
    {
        public class Unmarshaller<T>
        {
            public static T Unmarshal(string json)
            {
                if (string.IsNullOrEmpty(json))
                {
                    throw new ArgumentException("The json string is null or empty.");
                }
                return JsonConvert.DeserializeObject<T>(json);
            }
        }

        public static UploadResponse Post(Uri url, string file, NameValueCollection parameters)
        {
            // The boundary is a run of dashes plus the current tick count in hexadecimal, so
            // uploads started at different ticks use different separators.
            string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

            httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundary;
            httpWebRequest.Method = "POST";
            httpWebRequest.KeepAlive = true;
            httpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
            httpWebRequest.Headers.Add("Authorization", "Bearer " + Global.Settings.NewToken);

            Stream requestStream = null;
            FileStream fileStream = null;
            WebResponse wresp = null;
            try
            {
                requestStream = httpWebRequest.GetRequestStream();

                // Each part starts with CRLF, two dashes and the boundary; the leading CRLF also
                // ends the body of the part before it.
                byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
                string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";

                foreach (string key in parameters.Keys)
                {
                    requestStream.Write(boundarybytes, 0, boundarybytes.Length);
                    string formitem = string.Format(formdataTemplate, key, parameters[key]);
                    byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                    requestStream.Write(formitembytes, 0, formitembytes.Length);
                }
                // One more separator opens the file part after the last parameter, or makes it the
                // first part when parameters is empty.
                requestStream.Write(boundarybytes, 0, boundarybytes.Length);

                string headerTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
                var name = "file";
                string contentType = "fit";

                // The filename field carries the file argument exactly as passed, including the
                // full path if one was given.
                string header = string.Format(headerTemplate, name, file, contentType);
                byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
                requestStream.Write(headerbytes, 0, headerbytes.Length);

                fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[4096];
                int bytesRead = 0;
                // The file is copied in 4096-byte chunks; Read returns 0 only at end of file.
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    requestStream.Write(buffer, 0, bytesRead);
                }
                fileStream.Close();

                // The closing boundary ends in two extra dashes, which marks the last part.
                byte[] trailer = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                requestStream.Write(trailer, 0, trailer.Length);
                requestStream.Close();

                wresp = httpWebRequest.GetResponse();
                return Unmarshaller<UploadResponse>
                    .Unmarshal(new StreamReader(wresp.GetResponseStream()).ReadToEnd());
            }
            catch (WebException ex)
            {
                // ProtocolError means the server answered with an error status, which is reported
                // as a possible duplicate upload; other web failures show the full exception text.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    MessageBox.Show("Upload error, this activity may have already uploaded!");
                }
                else
                {
                    MessageBox.Show(ex.ToString());
                }
                return null;
            }
            catch (Exception ex)
            {
                    MessageBox.Show(ex.ToString());
                    return null;
            }
            finally
            {
                // Closed here too, so a failed read or write leaves neither the file nor the
                // connection open.
                if (fileStream != null)
                    fileStream.Close();
                if (requestStream != null)
                    requestStream.Close();
                if (wresp != null)
                {
                    wresp.Close();
                    wresp = null;
                }
                httpWebRequest = null;
            }
        }
    }
}
