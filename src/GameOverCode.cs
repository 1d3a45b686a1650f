/*
 * On the first frame, files the finished game's result into a ten-place high-score table kept in
 * PlayerPrefs, sends the same result to a remote server, and then returns to scene index 1 after a
 * short pause. The table lives in keys PlayerNName, PlayerNScore and PlayerNLevel for N from 1 to
 * 10, with rank 1 at the top. The current result is read from PlayerName, TempScore and TempLevel,
 * so those keys must be written before this component's first Update. Update starts
 * HighScoresRecord once, and that coroutine starts LoadMainMenu only after the web request has
 * returned. So the scene change always follows the upload attempt.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOverCode : MonoBehaviour {
    private bool bCalled = false;
    /// <summary>
    /// Becomes true the first time Update runs and is never reset, so the score is recorded and
    /// uploaded at most once for each instance of this component.
    /// </summary>
    private bool bScores = false;
    // Address of the high score server; the name, score and level are added to it.
    public string HighScoreUrl = "http://highscores.example/stellar/HighScores/AddScores.php";

    public GameOverCode() {
    }

    public virtual void Start() {
    }

    /// <summary>
    /// Runs every frame, but only its first call does any work, because the bScores guard is set
    /// before the coroutine starts.
    /// </summary>
    public virtual void Update() {
        if (!bScores) {
            // The flag is set before the coroutine is started. The coroutine spans many frames
            // while it waits for the web request, and later Update calls must not insert the score
            // a second time.
            bScores = true;
            // The coroutine's synchronous part runs inside this call: the table update and the
            // creation of the web request. It then pauses at its first yield.
            StartCoroutine_Auto(HighScoresRecord());
        }
    }

    /// <summary>
    /// Waits two seconds of scaled game time, so a Time.timeScale of zero would hold it here, and
    /// then loads the scene at build index 1. It is started only at the end of HighScoresRecord.
    /// </summary>
    public virtual IEnumerator LoadMainMenu() {
        yield return(new WaitForSeconds((float)2));
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Inserts the current score into the sorted table with a chain of ten rank checks, from rank 1
    /// downward. The first rank whose stored score is strictly below TempScore receives the new
    /// entry, and every entry below it moves down one place. Example: ranks 1 to 10 hold 1000, 900
    /// and so on down to 100, and TempScore is 650. Ranks 1 to 4 fail. At rank 5, 650 &gt; 600, so
    /// ranks 5 to 9 shift down, the old 100 falls off, and rank 5 becomes 650. The method then
    /// uploads the result and hands over to LoadMainMenu.
    /// </summary>
    public virtual IEnumerator HighScoresRecord() {
        // Stops the lower checks once a rank has been written. Without it, the score would still
        // beat every lower rank and would be inserted again at each of them.
        bool wrote = false;

        // Missing keys read as 0 through GetInt, so on an empty table any positive score lands
        // here at rank 1. A tie with an existing score does not displace it, because the
        // comparison is strict.
        if (PlayerPrefs.GetInt("TempScore") > PlayerPrefs.GetInt("Player1Score")) {
            // Entries are copied from the bottom up: 9 into 10 first, then 8 into 9, and so on.
            // Copying top-down would overwrite each source before it was read and repeat one entry
            // down the table. The old rank 10 entry is discarded here.
            PlayerPrefs.SetString("Player10Name", PlayerPrefs.GetString("Player9Name"));
            PlayerPrefs.SetInt("Player10Score", PlayerPrefs.GetInt("Player9Score"));
            PlayerPrefs.SetInt("Player10Level", PlayerPrefs.GetInt("Player9Level"));

            PlayerPrefs.SetString("Player9Name", PlayerPrefs.GetString("Player8Name"));
            PlayerPrefs.SetInt("Player9Score", PlayerPrefs.GetInt("Player8Score"));
            PlayerPrefs.SetInt("Player9Level", PlayerPrefs.GetInt("Player8Level"));

            PlayerPrefs.SetString("Player8Name", PlayerPrefs.GetString("Player7Name"));
            PlayerPrefs.SetInt("Player8Score", PlayerPrefs.GetInt("Player7Score"));
            PlayerPrefs.SetInt("Player8Level", PlayerPrefs.GetInt("Player7Level"));

            PlayerPrefs.SetString("Player7Name", PlayerPrefs.GetString("Player6Name"));
            PlayerPrefs.SetInt("Player7Score", PlayerPrefs.GetInt("Player6Score"));
            PlayerPrefs.SetInt("Player7Level", PlayerPrefs.GetInt("Player6Level"));

            PlayerPrefs.SetString("Player6Name", PlayerPrefs.GetString("Player5Name"));
            PlayerPrefs.SetInt("Player6Score", PlayerPrefs.GetInt("Player5Score"));
            PlayerPrefs.SetInt("Player6Level", PlayerPrefs.GetInt("Player5Level"));

            PlayerPrefs.SetString("Player5Name", PlayerPrefs.GetString("Player4Name"));
            PlayerPrefs.SetInt("Player5Score", PlayerPrefs.GetInt("Player4Score"));
            PlayerPrefs.SetInt("Player5Level", PlayerPrefs.GetInt("Player4Level"));
            
            PlayerPrefs.SetString("Player4Name", PlayerPrefs.GetString("Player3Name"));
            PlayerPrefs.SetInt("Player4Score", PlayerPrefs.GetInt("Player3Score"));
            PlayerPrefs.SetInt("Player4Level", PlayerPrefs.GetInt("Player3Level"));

            PlayerPrefs.SetString("Player3Name", PlayerPrefs.GetString("Player2Name"));
            PlayerPrefs.SetInt("Player3Score", PlayerPrefs.GetInt("Player2Score"));
            PlayerPrefs.SetInt("Player3Level", PlayerPrefs.GetInt("Player2Level"));

            PlayerPrefs.SetString("Player2Name", PlayerPrefs.GetString("Player1Name"));
            PlayerPrefs.SetInt("Player2Score", PlayerPrefs.GetInt("Player1Score"));
            PlayerPrefs.SetInt("Player2Level", PlayerPrefs.GetInt("Player1Level"));

            // The vacated top slot is filled last, from the current game's name, score and level,
            // after its previous contents have moved to rank 2.
            PlayerPrefs.SetString("Player1Name", PlayerPrefs.GetString("PlayerName"));
            PlayerPrefs.SetInt("Player1Score", PlayerPrefs.GetInt("TempScore"));
            PlayerPrefs.SetInt("Player1Level", PlayerPrefs.GetInt("TempLevel"));

            wrote = true;
            // Writes the changed keys to storage now instead of waiting for the application to
            // quit. This keeps the table if the game stops before then.
            PlayerPrefs.Save();
        }

        // Same pattern for rank 2: ranks 2 to 9 move down one place, and rank 1 is left untouched
        // because it holds a higher or equal score.
        if (PlayerPrefs.GetInt("TempScore") > PlayerPrefs.GetInt("Player2Score") && wrote == false) {
            PlayerPrefs.SetString("Player10Name", PlayerPrefs.GetString("Player9Name"));
            PlayerPrefs.SetInt("Player10Score", PlayerPrefs.GetInt("Player9Score"));
            PlayerPrefs.SetInt("Player10Level", PlayerPrefs.GetInt("Player9Level"));

            PlayerPrefs.SetString("Player9Name", PlayerPrefs.GetString("Player8Name"));
            PlayerPrefs.SetInt("Player9Score", PlayerPrefs.GetInt("Player8Score"));
            PlayerPrefs.SetInt("Player9Level", PlayerPrefs.GetInt("Player8Level"));

            PlayerPrefs.SetString("Player8Name", PlayerPrefs.GetString("Player7Name"));
            PlayerPrefs.SetInt("Player8Score", PlayerPrefs.GetInt("Player7Score"));
            PlayerPrefs.SetInt("Player8Level", PlayerPrefs.GetInt("Player7Level"));

            PlayerPrefs.SetString("Player7Name", PlayerPrefs.GetString("Player6Name"));
            PlayerPrefs.SetInt("Player7Score", PlayerPrefs.GetInt("Player6Score"));
            PlayerPrefs.SetInt("Player7Level", PlayerPrefs.GetInt("Player6Level"));

            PlayerPrefs.SetString("Player6Name", PlayerPrefs.GetString("Player5Name"));
            PlayerPrefs.SetInt("Player6Score", PlayerPrefs.GetInt("Player5Score"));
            PlayerPrefs.SetInt("Player6Level", PlayerPrefs.GetInt("Player5Level"));

            PlayerPrefs.SetString("Player5Name", PlayerPrefs.GetString("Player4Name"));
            PlayerPrefs.SetInt("Player5Score", PlayerPrefs.GetInt("Player4Score"));
            PlayerPrefs.SetInt("Player5Level", PlayerPrefs.GetInt("Player4Level"));
            
            PlayerPrefs.SetString("Player4Name", PlayerPrefs.GetString("Player3Name"));
            PlayerPrefs.SetInt("Player4Score", PlayerPrefs.GetInt("Player3Score"));
            PlayerPrefs.SetInt("Player4Level", PlayerPrefs.GetInt("Player3Level"));

            PlayerPrefs.SetString("Player3Name", PlayerPrefs.GetString("Player2Name"));
            PlayerPrefs.SetInt("Player3Score", PlayerPrefs.GetInt("Player2Score"));
            PlayerPrefs.SetInt("Player3Level", PlayerPrefs.GetInt("Player2Level"));

            // The new entry replaces rank 2 only after the old rank 2 entry has been copied to
            // rank 3.
            PlayerPrefs.SetString("Player2Name", PlayerPrefs.GetString("PlayerName"));
            PlayerPrefs.SetInt("Player2Score", PlayerPrefs.GetInt("TempScore"));
            PlayerPrefs.SetInt("Player2Level", PlayerPrefs.GetInt("TempLevel"));

            wrote = true;
            PlayerPrefs.Save();
        }

        // Rank 3 insertion. Only ranks 3 to 9 shift, which reaches this block when TempScore is at
        // most the first two stored scores.
        if (PlayerPrefs.GetInt("TempScore") > PlayerPrefs.GetInt("Player3Score") && wrote == false) {
            PlayerPrefs.SetString("Player10Name", PlayerPrefs.GetString("Player9Name"));
            PlayerPrefs.SetInt("Player10Score", PlayerPrefs.GetInt("Player9Score"));
            PlayerPrefs.SetInt("Player10Level", PlayerPrefs.GetInt("Player9Level"));

            PlayerPrefs.SetString("Player9Name", PlayerPrefs.GetString("Player8Name"));
            PlayerPrefs.SetInt("Player9Score", PlayerPrefs.GetInt("Player8Score"));
            PlayerPrefs.SetInt("Player9Level", PlayerPrefs.GetInt("Player8Level"));

            PlayerPrefs.SetString("Player8Name", PlayerPrefs.GetString("Player7Name"));
            PlayerPrefs.SetInt("Player8Score", PlayerPrefs.GetInt("Player7Score"));
            PlayerPrefs.SetInt("Player8Level", PlayerPrefs.GetInt("Player7Level"));

            PlayerPrefs.SetString("Player7Name", PlayerPrefs.GetString("Player6Name"));
            PlayerPrefs.SetInt("Player7Score", PlayerPrefs.GetInt("Player6Score"));
            PlayerPrefs.SetInt("Player7Level", PlayerPrefs.GetInt("Player6Level"));

            PlayerPrefs.SetString("Player6Name", PlayerPrefs.GetString("Player5Name"));
            PlayerPrefs.SetInt("Player6Score", PlayerPrefs.GetInt("Player5Score"));
            PlayerPrefs.SetInt("Player6Level", PlayerPrefs.GetInt("Player5Level"));

            PlayerPrefs.SetString("Player5Name", PlayerPrefs.GetString("Player4Name"));
            PlayerPrefs.SetInt("Player5Score", PlayerPrefs.GetInt("Player4Score"));
            PlayerPrefs.SetInt("Player5Level", PlayerPrefs.GetInt("Player4Level"));
            
            PlayerPrefs.SetString("Player4Name", PlayerPrefs.GetString("Player3Name"));
            PlayerPrefs.SetInt("Player4Score", PlayerPrefs.GetInt("Player3Score"));
            PlayerPrefs.SetInt("Player4Level", PlayerPrefs.GetInt("Player3Level"));

            PlayerPrefs.SetString("Player3Name", PlayerPrefs.GetString("PlayerName"));
            PlayerPrefs.SetInt("Player3Score", PlayerPrefs.GetInt("TempScore"));
            PlayerPrefs.SetInt("Player3Level", PlayerPrefs.GetInt("TempLevel"));

            wrote = true;
            PlayerPrefs.Save();
        }

        // Rank 4 insertion, shifting ranks 4 to 9.
        if (PlayerPrefs.GetInt("TempScore") > PlayerPrefs.GetInt("Player4Score") && wrote == false) {
            PlayerPrefs.SetString("Player10Name", PlayerPrefs.GetString("Player9Name"));
            PlayerPrefs.SetInt("Player10Score", PlayerPrefs.GetInt("Player9Score"));
            PlayerPrefs.SetInt("Player10Level", PlayerPrefs.GetInt("Player9Level"));

            PlayerPrefs.SetString("Player9Name", PlayerPrefs.GetString("Player8Name"));
            PlayerPrefs.SetInt("Player9Score", PlayerPrefs.GetInt("Player8Score"));
            PlayerPrefs.SetInt("Player9Level", PlayerPrefs.GetInt("Player8Level"));

            PlayerPrefs.SetString("Player8Name", PlayerPrefs.GetString("Player7Name"));
            PlayerPrefs.SetInt("Player8Score", PlayerPrefs.GetInt("Player7Score"));
            PlayerPrefs.SetInt("Player8Level", PlayerPrefs.GetInt("Player7Level"));

            PlayerPrefs.SetString("Player7Name", PlayerPrefs.GetString("Player6Name"));
            PlayerPrefs.SetInt("Player7Score", PlayerPrefs.GetInt("Player6Score"));
            PlayerPrefs.SetInt("Player7Level", PlayerPrefs.GetInt("Player6Level"));

            PlayerPrefs.SetString("Player6Name", PlayerPrefs.GetString("Player5Name"));
            PlayerPrefs.SetInt("Player6Score", PlayerPrefs.GetInt("Player5Score"));
            PlayerPrefs.SetInt("Player6Level", PlayerPrefs.GetInt("Player5Level"));

            PlayerPrefs.SetString("Player5Name", PlayerPrefs.GetString("Player4Name"));
            PlayerPrefs.SetInt("Player5Score", PlayerPrefs.GetInt("Player4Score"));
            PlayerPrefs.SetInt("Player5Level", PlayerPrefs.GetInt("Player4Level"));
            
            PlayerPrefs.SetString("Player4Name", PlayerPrefs.GetString("PlayerName"));
            PlayerPrefs.SetInt("Player4Score", PlayerPrefs.GetInt("TempScore"));
            PlayerPrefs.SetInt("Player4Level", PlayerPrefs.GetInt("TempLevel"));

            wrote = true;
            PlayerPrefs.Save();
        }

        // Rank 5 insertion, shifting ranks 5 to 9. This is the block the 650 example reaches.
        if (PlayerPrefs.GetInt("TempScore") > PlayerPrefs.GetInt("Player5Score") && wrote == false) {
            PlayerPrefs.SetString("Player10Name", PlayerPrefs.GetString("Player9Name"));
            PlayerPrefs.SetInt("Player10Score", PlayerPrefs.GetInt("Player9Score"));
            PlayerPrefs.SetInt("Player10Level", PlayerPrefs.GetInt("Player9Level"));

            PlayerPrefs.SetString("Player9Name", PlayerPrefs.GetString("Player8Name"));
            PlayerPrefs.SetInt("Player9Score", PlayerPrefs.GetInt("Player8Score"));
            PlayerPrefs.SetInt("Player9Level", PlayerPrefs.GetInt("Player8Level"));

            PlayerPrefs.SetString("Player8Name", PlayerPrefs.GetString("Player7Name"));
            PlayerPrefs.SetInt("Player8Score", PlayerPrefs.GetInt("Player7Score"));
            PlayerPrefs.SetInt("Player8Level", PlayerPrefs.GetInt("Player7Level"));

            PlayerPrefs.SetString("Player7Name", PlayerPrefs.GetString("Player6Name"));
            PlayerPrefs.SetInt("Player7Score", PlayerPrefs.GetInt("Player6Score"));
            PlayerPrefs.SetInt("Player7Level", PlayerPrefs.GetInt("Player6Level"));

            PlayerPrefs.SetString("Player6Name", PlayerPrefs.GetString("Player5Name"));
            PlayerPrefs.SetInt("Player6Score", PlayerPrefs.GetInt("Player5Score"));
            PlayerPrefs.SetInt("Player6Level", PlayerPrefs.GetInt("Player5Level"));

            PlayerPrefs.SetString("Player5Name", PlayerPrefs.GetString("PlayerName"));
            PlayerPrefs.SetInt("Player5Score", PlayerPrefs.GetInt("TempScore"));
            PlayerPrefs.SetInt("Player5Level", PlayerPrefs.GetInt("TempLevel"));

            wrote = true;
            PlayerPrefs.Save();
        }

        // Rank 6 insertion, shifting ranks 6 to 9.
        if (PlayerPrefs.GetInt("TempScore") > PlayerPrefs.GetInt("Player6Score") && wrote == false) {
            PlayerPrefs.SetString("Player10Name", PlayerPrefs.GetString("Player9Name"));
            PlayerPrefs.SetInt("Player10Score", PlayerPrefs.GetInt("Player9Score"));
            PlayerPrefs.SetInt("Player10Level", PlayerPrefs.GetInt("Player9Level"));

            PlayerPrefs.SetString("Player9Name", PlayerPrefs.GetString("Player8Name"));
            PlayerPrefs.SetInt("Player9Score", PlayerPrefs.GetInt("Player8Score"));
            PlayerPrefs.SetInt("Player9Level", PlayerPrefs.GetInt("Player8Level"));

            PlayerPrefs.SetString("Player8Name", PlayerPrefs.GetString("Player7Name"));
            PlayerPrefs.SetInt("Player8Score", PlayerPrefs.GetInt("Player7Score"));
            PlayerPrefs.SetInt("Player8Level", PlayerPrefs.GetInt("Player7Level"));

            PlayerPrefs.SetString("Player7Name", PlayerPrefs.GetString("Player6Name"));
            PlayerPrefs.SetInt("Player7Score", PlayerPrefs.GetInt("Player6Score"));
            PlayerPrefs.SetInt("Player7Level", PlayerPrefs.GetInt("Player6Level"));

            PlayerPrefs.SetString("Player6Name", PlayerPrefs.GetString("PlayerName"));
            PlayerPrefs.SetInt("Player6Score", PlayerPrefs.GetInt("TempScore"));
            PlayerPrefs.SetInt("Player6Level", PlayerPrefs.GetInt("TempLevel"));

            wrote = true;
            PlayerPrefs.Save();
        }

        // Rank 7 insertion, shifting ranks 7 to 9.
        if (PlayerPrefs.GetInt("TempScore") > PlayerPrefs.GetInt("Player7Score") && wrote == false) {
            PlayerPrefs.SetString("Player10Name", PlayerPrefs.GetString("Player9Name"));
            PlayerPrefs.SetInt("Player10Score", PlayerPrefs.GetInt("Player9Score"));
            PlayerPrefs.SetInt("Player10Level", PlayerPrefs.GetInt("Player9Level"));

            PlayerPrefs.SetString("Player9Name", PlayerPrefs.GetString("Player8Name"));
            PlayerPrefs.SetInt("Player9Score", PlayerPrefs.GetInt("Player8Score"));
            PlayerPrefs.SetInt("Player9Level", PlayerPrefs.GetInt("Player8Level"));

            PlayerPrefs.SetString("Player8Name", PlayerPrefs.GetString("Player7Name"));
            PlayerPrefs.SetInt("Player8Score", PlayerPrefs.GetInt("Player7Score"));
            PlayerPrefs.SetInt("Player8Level", PlayerPrefs.GetInt("Player7Level"));

            PlayerPrefs.SetString("Player7Name", PlayerPrefs.GetString("PlayerName"));
            PlayerPrefs.SetInt("Player7Score", PlayerPrefs.GetInt("TempScore"));
            PlayerPrefs.SetInt("Player7Level", PlayerPrefs.GetInt("TempLevel"));

            wrote = true;
            PlayerPrefs.Save();
        }

        // Rank 8 insertion, shifting ranks 8 and 9.
        if (PlayerPrefs.GetInt("TempScore") > PlayerPrefs.GetInt("Player8Score") && wrote == false) {
            PlayerPrefs.SetString("Player10Name", PlayerPrefs.GetString("Player9Name"));
            PlayerPrefs.SetInt("Player10Score", PlayerPrefs.GetInt("Player9Score"));
            PlayerPrefs.SetInt("Player10Level", PlayerPrefs.GetInt("Player9Level"));

            PlayerPrefs.SetString("Player9Name", PlayerPrefs.GetString("Player8Name"));
            PlayerPrefs.SetInt("Player9Score", PlayerPrefs.GetInt("Player8Score"));
            PlayerPrefs.SetInt("Player9Level", PlayerPrefs.GetInt("Player8Level"));


            PlayerPrefs.SetString("Player8Name", PlayerPrefs.GetString("PlayerName"));
            PlayerPrefs.SetInt("Player8Score", PlayerPrefs.GetInt("TempScore"));
            PlayerPrefs.SetInt("Player8Level", PlayerPrefs.GetInt("TempLevel"));

            wrote = true;
            PlayerPrefs.Save();
        }

        // Rank 9 insertion. Only the old rank 9 moves down, into rank 10.
        if (PlayerPrefs.GetInt("TempScore") > PlayerPrefs.GetInt("Player9Score") && wrote == false) {
            PlayerPrefs.SetString("Player10Name", PlayerPrefs.GetString("Player9Name"));
            PlayerPrefs.SetInt("Player10Score", PlayerPrefs.GetInt("Player9Score"));
            PlayerPrefs.SetInt("Player10Level", PlayerPrefs.GetInt("Player9Level"));

            PlayerPrefs.SetString("Player9Name", PlayerPrefs.GetString("PlayerName"));
            PlayerPrefs.SetInt("Player9Score", PlayerPrefs.GetInt("TempScore"));
            PlayerPrefs.SetInt("Player9Level", PlayerPrefs.GetInt("TempLevel"));

            wrote = true;
            PlayerPrefs.Save();
        }

        // Last place. The new score overwrites rank 10 with no shift, since nothing lies below it.
        // A score not above the stored rank 10 score falls through every check, and nothing is
        // written or saved.
        if (PlayerPrefs.GetInt("TempScore") > PlayerPrefs.GetInt("Player10Score") && wrote == false) {
            PlayerPrefs.SetString("Player10Name", PlayerPrefs.GetString("PlayerName"));
            PlayerPrefs.SetInt("Player10Score", PlayerPrefs.GetInt("TempScore"));
            PlayerPrefs.SetInt("Player10Level", PlayerPrefs.GetInt("TempLevel"));

            wrote = true;
            PlayerPrefs.Save();
        }

        // The upload happens whether or not the score entered the local table. The name is
        // URL-escaped so spaces and symbols survive in the query string. Score and level are
        // integers and are appended as decimal text.
        string wNombre = PlayerPrefs.GetString("PlayerName"), 
            url = HighScoreUrl + "?Nombre=" + WWW.EscapeURL(wNombre) + "&Score=" + PlayerPrefs.GetInt("TempScore") + "&Level=" + PlayerPrefs.GetInt("TempLevel");
            // Creating the WWW object starts an HTTP GET to the built address at once. The request
            // completes asynchronously.
            WWW wwwSend = new WWW(url);
        // Suspends the coroutine until the request finishes, either with a response or with an
        // error. The menu load below waits on this.
        yield return(wwwSend);

        // A failed upload is only logged. It does not stop the return to the menu, and the request
        // is not retried.
        if (!string.IsNullOrEmpty(wwwSend.error))
            Debug.Log("WWW Error: "+wwwSend.error);
        // Releases the request's resources once the result has been read. The error check has to
        // come before this line.
        wwwSend.Dispose();
        // Chains the return to the menu after the upload, so the two-second pause starts only once
        // the server has answered or the request has failed.
        StartCoroutine_Auto(LoadMainMenu());
    }

    public virtual void Main() {}
}
