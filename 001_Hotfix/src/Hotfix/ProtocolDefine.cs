/*
 * Message categories, and the handler contract that receives a session and an untyped message.
 */
namespace Hotfix
{
    public enum ProtocolCategory
    {
        Request,
        Response,
        Message,
    }

    public interface IProtocolHandle
    {
        void Handle(Session session, object msg);
    }
}
