/*
 * Declares an asynchronous step that turns a CustomDocument into a processed one.
 */
using System.Threading.Tasks;
namespace DalbeNor
{
    public interface IDocumentPostProcessor
    {
        Task<CustomDocument> Process(CustomDocument document);
    }
}
