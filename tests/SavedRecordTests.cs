/*
 * Round-trips objects through DataContractSerializer files. It checks that GetDocument reads back
 * a saved CustomDocument and rejects a DocumentPerformance, and that DocumentPerformance keeps its
 * guid and times.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using DalbeNor;
using QuataVel.src;
using Xunit;

public class SavedRecordTests
{
    /// <summary>
    /// Serializes obj with a serializer for its runtime type into a new temp file and returns that
    /// file's path.
    /// </summary>
    static string Save(object obj)
    {
        var path = Path.GetTempFileName();
        using (var stream = File.Create(path))
            new DataContractSerializer(obj.GetType()).WriteObject(stream, obj);
        return path;
    }

    [Fact]
    public void GetDocumentReadsSavedDocumentAndRefusesOtherContracts()
    {
        var saved = new CustomDocument { Data = new byte[] { 1, 2, 3 }, Pages = new[] { new byte[] { 4 }, new byte[] { 5, 6 } } };
        var read = CustomProcessingTestUtil.GetDocument(Save(saved));
        Assert.Equal(saved.Data, read.Data);
        Assert.Equal(saved.Pages, read.Pages);

        // Any exception passes, so this only checks that a file holding another contract is not
        // accepted.
        Assert.ThrowsAny<Exception>(() => CustomProcessingTestUtil.GetDocument(Save(new DocumentPerformance("g"))));
    }

    [Fact]
    public void DocumentPerformanceKeepsSentTimes()
    {
        var sent = new DocumentPerformance("g") { CreationTime = new DateTime(2020, 1, 2), GenerationStartTime = new DateTime(2020, 1, 3), CompletionTime = new DateTime(2020, 1, 4) };
        using (var stream = File.OpenRead(Save(sent)))
        {
            // Reads the file back directly rather than through GetDocument, which the first test
            // shows refuses this type.
            var read = (DocumentPerformance)new DataContractSerializer(typeof(DocumentPerformance)).ReadObject(stream);
            Assert.Equal(sent.guid, read.guid);
            Assert.Equal(sent.CreationTime, read.CreationTime);
            Assert.Equal(sent.GenerationStartTime, read.GenerationStartTime);
            Assert.Equal(sent.CompletionTime, read.CompletionTime);
        }
    }
}
