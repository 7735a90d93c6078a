/*
 * The language setting ("de", "en").
 */
namespace Belsator.Interfaces
{
    public interface ILanguageSettings
    {
        string CultureInfo { get; }
    }
}
