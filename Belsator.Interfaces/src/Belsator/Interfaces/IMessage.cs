/*
 * An entry the database logger stores; GetMessage gives its SQL text.
 */
namespace Belsator.Interfaces
{
    public interface IMessage
    {
        string GetMessage();
    }
}
