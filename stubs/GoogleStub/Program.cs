// Stand-in for Google's map web services (static map image, geocoding, places search and
// details, AJAX language translate and detect), not Google's code: a small HTTP server on
// port 8089 (or the first argument) that computes each answer from the request and from
// places.txt and words.txt. The clients keep Google's addresses and reach it through http_proxy.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace GoogleStub
{
    class Program
    {
        /// <summary>reference, name, address, lat, lng, phone</summary>
        static List<string[]> places;
        /// <summary>The first row names the languages; each other row holds one word in each.</summary>
        static List<string[]> words;

        static void Main(string[] args)
        {
            places = ReadTable("places.txt");
            words = ReadTable("words.txt");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + (args.Length > 0 ? args[0] : "8089") + "/");
            listener.Start();
            Console.WriteLine("GoogleStub listening on " + listener.Prefixes.First());
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context.Request, context.Response);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        static List<string[]> ReadTable(string name)
        {
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name))
                .Where(line => line.Trim().Length > 0 && !line.StartsWith("#")).Select(line => line.Split('\t')).ToList();
        }

        static void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            NameValueCollection q = request.QueryString;
            Console.WriteLine(request.Url);
            object answer;
            switch (request.Url.AbsolutePath)
            {
                case "/maps/api/staticmap": StaticMap(q["size"], response); return;
                case "/maps/api/geocode/json": answer = Geocode(q["address"], q["latlng"]); break;
                case "/maps/api/place/search/json": answer = Search(q["location"], q["radius"]); break;
                case "/maps/api/place/details/json": answer = Details(q["reference"]); break;
                case "/ajax/services/language/translate": answer = Translate(q["q"], q["langpair"]); break;
                case "/ajax/services/language/detect": answer = Detect(q["q"]); break;
                default: response.StatusCode = 404; return;
            }
            response.ContentType = "application/json; charset=utf-8";
            byte[] body = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(answer));
            response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>A plain stand-in for the renderer: one flat colour in the requested size.</summary>
        static void StaticMap(string size, HttpListenerResponse response)
        {
            Match m = Regex.Match(size ?? "", "^([1-9][0-9]{0,3})x([1-9][0-9]{0,3})$");
            if (!m.Success)
            {
                response.StatusCode = 400;
                return;
            }
            using (Bitmap image = new Bitmap(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)))
            using (Graphics g = Graphics.FromImage(image))
            using (MemoryStream png = new MemoryStream())
            {
                g.Clear(Color.FromArgb(229, 227, 223));
                image.Save(png, ImageFormat.Png);
                response.ContentType = "image/png";
                png.WriteTo(response.OutputStream);
            }
        }

        static object Geocode(string address, string latlng)
        {
            IEnumerable<string[]> found;
            if (address != null)
            {
                string[] wanted = WordsOf(address);
                // An address matches only when each of its words appears in the place's address,
                // in any order; Google's geocoder also accepts partial or misspelled addresses, so
                // a query that works there can give ZERO_RESULTS here.
                found = places.Where(p => wanted.All(WordsOf(p[2]).Contains));
            }
            else if (latlng != null)
            {
                double[] at = Numbers(latlng);
                // A lat,lng lookup gives just the one nearest place in places.txt, however far
                // away it is, while Google's reverse geocoding gives a list of addresses around
                // the point.
                found = places.OrderBy(p => Distance(at, p)).Take(1);
            }
            else
            {
                return new { status = "INVALID_REQUEST", results = new object[0] };
            }
            // Each result holds only formatted_address and geometry.location, without the
            // address_components and types fields of Google's geocoding results.
            var results = found.Select(p => new { formatted_address = p[2], geometry = Geometry(p) }).ToList();
            return new { status = results.Count > 0 ? "OK" : "ZERO_RESULTS", results };
        }

        static object Search(string location, string radius)
        {
            if (location == null || radius == null)
            {
                return new { status = "INVALID_REQUEST", results = new object[0] };
            }
            double[] at = Numbers(location);
            double metres = double.Parse(radius, CultureInfo.InvariantCulture);
            // Every place within the radius comes back in one list, nearest first, while Google
            // ranks by prominence by default and pages its results.
            var results = places.Where(p => Distance(at, p) <= metres).OrderBy(p => Distance(at, p))
                .Select(p => new { name = p[1], vicinity = p[2], reference = p[0], geometry = Geometry(p) }).ToList();
            return new { status = results.Count > 0 ? "OK" : "ZERO_RESULTS", results };
        }

        static object Details(string reference)
        {
            string[] p = places.FirstOrDefault(place => place[0] == reference);
            if (p == null)
            {
                return new { status = "NOT_FOUND" };
            }
            return new
            {
                status = "OK",
                result = new { name = p[1], vicinity = p[2], formatted_phone_number = p[5], formatted_address = p[2] }
            };
        }

        /// <summary>A plain stand-in for a translator: each known word is replaced by its row's word.</summary>
        static object Translate(string text, string langpair)
        {
            string[] pair = (langpair ?? "").Split('|');
            int to = pair.Length == 2 ? Array.IndexOf(words[0], pair[1]) : -1;
            int from = pair.Length != 2 ? -1 : pair[0] == "" ? Detected(text).Item1 : Array.IndexOf(words[0], pair[0]);
            if (from < 0 || to < 0)
            {
                return new { responseData = (object)null, responseDetails = "invalid translation language pair", responseStatus = 400 };
            }
            string translated = Regex.Replace(text ?? "", @"[\p{L}\p{Nd}]+", m =>
            {
                string[] row = words.Skip(1).FirstOrDefault(r => r[from] == m.Value.ToLowerInvariant());
                return row == null ? m.Value : row[to];
            });
            return new { responseData = new { translatedText = translated }, responseDetails = (string)null, responseStatus = 200 };
        }

        static object Detect(string text)
        {
            Tuple<int, double> found = Detected(text);
            return new
            {
                responseData = new { language = words[0][found.Item1], isReliable = found.Item2 > 0.5, confidence = found.Item2 },
                responseDetails = (string)null,
                responseStatus = 200
            };
        }

        /// <summary>The language that holds most words of the text, and the share of the words it holds.</summary>
        static Tuple<int, double> Detected(string text)
        {
            string[] given = WordsOf(text ?? "");
            int[] counts = words[0].Select((lang, i) => given.Count(w => words.Skip(1).Any(r => r[i] == w))).ToArray();
            int best = Array.IndexOf(counts, counts.Max());
            return Tuple.Create(best, given.Length == 0 ? 0 : (double)counts[best] / given.Length);
        }

        static string[] WordsOf(string text)
        {
            return Regex.Split(text.ToLowerInvariant(), @"[^\p{L}\p{Nd}]+").Where(w => w.Length > 0).ToArray();
        }

        static double[] Numbers(string pair)
        {
            return pair.Split(',').Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
        }

        static object Geometry(string[] p)
        {
            return new { location = new { lat = Numbers(p[3])[0], lng = Numbers(p[4])[0] } };
        }

        /// <summary>Great-circle distance in metres from a lat,lng pair to a place.</summary>
        static double Distance(double[] at, string[] p)
        {
            double toRad = Math.PI / 180;
            double lat1 = at[0] * toRad, lat2 = Numbers(p[3])[0] * toRad;
            double dLat = lat2 - lat1, dLng = (Numbers(p[4])[0] - at[1]) * toRad;
            double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLng / 2), 2);
            return 2 * 6371000 * Math.Asin(Math.Sqrt(h));
        }
    }
}
