/*
 * Starts the app through its start script and checks over HTTP which files under App_Data/requests
 * are served. It polls until the host answers, then kills it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

public class HostTests
{
    [Fact]
    public async Task HostServesAllowedFileAndRefusesOthers()
    {
        // Walks up four levels from the test output directory to the project folder, so this
        // depends on the build layout.
        var app = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../QuataVel"));
        var requests = Directory.CreateDirectory(Path.Combine(app, "App_Data/requests")).FullName;
        var pdf = new byte[] { 37, 80, 68, 70, 0, 255 };
        File.WriteAllBytes(Path.Combine(requests, "testpdf.pdf"), pdf);
        // The same bytes are saved under a .png name and a doubled-extension name, so any refusal
        // comes from the name and not the content.
        File.WriteAllBytes(Path.Combine(requests, "testpng.png"), pdf);
        File.WriteAllBytes(Path.Combine(requests, "testold.old.pdf"), pdf);

        var host = Process.Start("bash", Path.Combine(app, "start"));
        try
        {
            var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/v2/document/") };
            HttpResponseMessage served = null;
            // Polls up to 120 times, 500 ms apart (about a minute), retrying while the host
            // refuses connections or returns 502.
            for (var tries = 0; tries < 120 && (served == null || served.StatusCode == HttpStatusCode.BadGateway); tries++)
            {
                await Task.Delay(500);
                try { served = await client.GetAsync("testpdf/file"); } catch (HttpRequestException) { }
            }
            Assert.Equal(HttpStatusCode.OK, served.StatusCode);
            Assert.Equal(pdf, await served.Content.ReadAsByteArrayAsync());
            Assert.Equal("application/pdf", served.Content.Headers.ContentType.MediaType);

            var png = await client.GetAsync("testpng/file");
            Assert.NotEqual(HttpStatusCode.OK, png.StatusCode);
            Assert.Contains("does not support image output types", await png.Content.ReadAsStringAsync());

            Assert.NotEqual(HttpStatusCode.OK, (await client.GetAsync("testold/file")).StatusCode);
        }
        finally
        {
            // Sends kill to the bash process by its id, then waits for it to exit before the test
            // ends.
            Process.Start("kill", host.Id.ToString()).WaitForExit();
            host.WaitForExit();
        }
    }
}
