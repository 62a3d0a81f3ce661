/*
 * Contract for a search that takes the text, U8 context strings and a call source.
 */
namespace ServiceDesktop.Infrastructure.Interface.Services
{
    public interface ISearchService
    {
        void Search(string text, string u8Version, string u8Field, string u8Module, string actionfrom);
    }
}
