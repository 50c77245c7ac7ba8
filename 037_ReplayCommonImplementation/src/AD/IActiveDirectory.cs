/*
 * Directory lookups that hand each QueryResult to a callback rather than returning it, alongside
 * setting and checking credentials and deriving a parent distinguished name from a child's.
 */
namespace Replay.Common.Implementation.AD
{
    public interface IActiveDirectory
    {
        void FindObject(string search, System.Action<QueryResult> resultAction);
        void FindObjects(string search, System.Action<QueryResult> resultAction);
        void FindChildObjects(string parentServerDistinguishedName, string search, System.Action<QueryResult> resultAction);
        void SetCredentials(string userName, string password);
        string GetParentDistinguishedName(string distinguishedName);
        void GetObject(string path, System.Action<QueryResult> resultAction);
        bool ValidateCredentials(string userName, string password);
    }
}
