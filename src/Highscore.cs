/*
 * Points the Firebase editor database at a URL, then reads the Leaderboard/Player node once in the
 * background. A failure is logged, and a success iterates the node's children.
 */
using UnityEngine;

using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;

public class Highscore : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://leaderboard-db.example/");
        DatabaseReference dref = FirebaseDatabase.DefaultInstance.RootReference;

        FirebaseDatabase.DefaultInstance.GetReference("Leaderboard/Player").GetValueAsync().ContinueWith(task => {
            // IsFaulted is checked first because a faulted task also reports IsCompleted as true.
            if (task.IsFaulted) {
                Debug.Log("Nothing here");
            } else if (task.IsCompleted) {
                DataSnapshot snapshot = task.Result;
                foreach (var child in snapshot.Children) {
                }
            }
        });
    }

    // Update is called once per frame
    void Update() {
    }
}
