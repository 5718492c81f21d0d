// Stand-in for the Firebase realtime database: it opens no connection and holds no data, so a
// read completes with a snapshot that has no children.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase
{
    public class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();
    }
}

namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string url) { }
    }
}

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

        public DatabaseReference RootReference => new DatabaseReference();

        public DatabaseReference GetReference(string path) => new DatabaseReference();
    }

    public class DatabaseReference
    {
        public Task<DataSnapshot> GetValueAsync() => Task.FromResult(new DataSnapshot());
    }

    public class DataSnapshot
    {
        public IEnumerable<DataSnapshot> Children => Enumerable.Empty<DataSnapshot>();
    }
}
