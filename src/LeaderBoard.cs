/*
 * Shows a ten-row friends leaderboard for four game modes. Awake starts the social manager, whose
 * init callback logs in to Facebook and wires handlers: a successful login loads friends data, and
 * loaded data is shown five seconds later by DisplayFriends. Each user's Score is one string of
 * four '$'-separated integers in gamename order, and Sort, MoveFriend, SaveHighScore, the merge
 * method and MedalCheks all read or write that layout. Local bests live in PlayerPrefsX under
 * per-mode keys plus the joined FinalScore. On the first display that local copy is merged with
 * the player's online string, and then the medal flags are recomputed.
 */
using System;
using System.Collections.Generic;
using AIS;
using PRIDALIN;
using UnityEngine;

public class LeaderBoard : MonoBehaviour
{
    public GameObject Friend;
    /// <summary>
    /// Start fills this with the template row and nine copies. MoveFriend and FBLOGOUTEFFECT index
    /// entries 0 to 9, so it must hold ten rows before friends are shown or the leaderboard is
    /// cleared.
    /// </summary>
    public List<GameObject> MyFriendList;
    int TotalFriend;
    public GameObject NextButton, PrevButton;
    public Shader PhotoShader;
    int CurentPage = 0;
    /// <summary>
    /// Set in the constructor, so the most recently constructed LeaderBoard is the one other code
    /// reaches.
    /// </summary>
    public static LeaderBoard Instance;
    public TextMesh VisibalGamename;

    public GameObject DataNotRetrive;
    /// <summary>
    /// Display names indexed by Visibalgameindex. The order must match the field order of every
    /// score string: Tournament$Arcade$Time Attack$Single Ball.
    /// </summary>
    private string[] gamename = { "Tournament", "Arcade", "Time Attack", "Single Ball" };
    int Visibalgameindex;
    /// <summary>
    /// Guards the local/online merge so it runs at most once per component.
    /// </summary>
    bool firsttimescorechek = false;
    /// <summary>
    /// Friends loaded from the social manager. The list is later filtered, joined by the player and
    /// reordered in place by Sort.
    /// </summary>
    private List<AISUserEnvelope> FriendList;
    LeaderBoard()
    {
        Instance = this;
    }

    public void Awake()
    {
        // Initialisation completes through IntiComplated, which starts the login chain.
        AISMultiplayerSocialManager.Instance.Init (IntiComplated, AISMultiplayerSocialManager.InvitationType.JustInvite);
        VisibalGamename.text = gamename[0];
        Visibalgameindex = 0;

        firsttimescorechek = false;
    }

    void IntiComplated()
    {
        // The handlers below are assigned after Login is called. Login success goes to Succe,
        // which requests friends data, and that result arrives in onLoadedFriendsData.
        AISMultiplayerSocialManager.Instance.Login(AISMultiplayerSocialManager.Account.Facebook, null, null);

        AISMultiplayerSocialManager.Instance.onLoginSuccessfully = Succe;

        AISMultiplayerSocialManager.Instance.onLoginFailed = delegate(string error)
        {
            DataNotRetrive.SetActive(true);
        };
        AISMultiplayerSocialManager.Instance.onLoadedFriendsData = delegate(bool success)
        {
            if (success)
            {
                FriendList = AISMultiplayerSocialManager.Instance.listOfFriends;
                // Invoke runs DisplayFriends by its string name after the delay, so renaming that
                // method breaks this call.
                Invoke("DisplayFriends", 5f);
            }    
            else
            {
                DataNotRetrive.SetActive(true);
            }
            // Runs for both outcomes; on success the display has only been scheduled at this
            // point, not shown.
            GameControler.Instance.LoginCallback();
        };
    }

    public void RefreshFriendData()
    {
        AISMultiplayerSocialManager.Instance.RefreshMyAndFriendsScores();
    }

    /// <summary>
    /// Hides all ten rows and the navigation controls and shows the no-data message. It relies on
    /// Start having already built the ten rows.
    /// </summary>
    public void FBLOGOUTEFFECT()
    {
        for (int i = 0; i < 10; i++)
        {
            MyFriendList[i].SetActive(false);
        }
        DataNotRetrive.SetActive(true);
        VisibalGamename.gameObject.SetActive(false);
        PrevButton.SetActive(false);
        NextButton.SetActive(false);
    }

    void Start()
    {
        // Each copy gets a new material with this shader, so setting one row's photo texture in
        // MoveFriend leaves the others unchanged.
        PhotoShader = Shader.Find("Unlit/Transparent");
        float value = 0.6f;
        Vector3 position = Friend.transform.position;
        MyFriendList.Add(Friend);
        // Nine copies below the template give ten rows, each 0.6 world units lower than the one
        // before. For example, a template at y 2.0 gives copies at 1.4, 0.8 and so on.
        for (int i = 0; i < 9; i++)
        {
            position.y = position.y - value;
            GameObject g = Instantiate(Friend, position, Quaternion.identity) as GameObject;

            Material newMat = new Material(PhotoShader);
            g.transform.FindChild("FriendPhoto").GetComponent<Renderer>().material = newMat;
            // Reparented under the leaderboard after placement, then its scale is reset to one
            // relative to this parent.
            g.transform.parent = transform;
            g.transform.localScale = Vector3.one;
            MyFriendList.Add(g);
        }
    }

    void Succe()
    {
        AISMultiplayerSocialManager.Instance.LoadFriendsData();
    }

    void Update()
    {
    }

    private void DisplayFriends()
    {
        DataNotRetrive.SetActive(false);
        VisibalGamename.gameObject.SetActive(true);
        PrevButton.SetActive(true);
        NextButton.SetActive(true);

        // Removal walks a copy, because removing from FriendList while indexing it would skip the
        // entry after each removed one. A friend with a missing score, or a score equal to the
        // literal below, is dropped.
        AISUserEnvelope[] tmp = FriendList.ToArray();
        for (int i = 0; i < tmp.Length; i++)
        {
            if (tmp[i].Score == null || tmp[i].Score == "L1:374")
            {
                FriendList.Remove(tmp[i]);
            }
        }

        // The player is added once, and only that first addition can trigger the merge, which also
        // uploads and schedules a refresh.
        if (!FriendList.Contains(AISMultiplayerSocialManager.Instance.Self))
        {
            FriendList.Add(AISMultiplayerSocialManager.Instance.Self);
            if (!firsttimescorechek)
            {
                CheckFirsrtTimeLocalNetworkScore();
            }
        }
        TotalFriend = FriendList.Count;
        // Sorts by the Tournament field, then fills the rows.
        Sort(0);
        MoveFriend();
        NextButton.SetActive(true);
        PrevButton.SetActive(true);

    }

    /// <summary>
    /// A value of 1 steps forward and any other value steps back, wrapping over the four modes:
    /// forward from index 3 gives 0, back from 0 gives 3. Each step re-sorts by the new field and
    /// redraws.
    /// </summary>
    public void Navigate(int a)
    {
        if (a == 1)
        {
            Visibalgameindex++;
            if (Visibalgameindex > 3)
            {
                Visibalgameindex = 0;
            }
            VisibalGamename.text = gamename[Visibalgameindex].TranslateIfAvailable();
            Sort(Visibalgameindex);
            MoveFriend();
        }
        else
        {
            Visibalgameindex--;
            if (Visibalgameindex < 0)
            {
                Visibalgameindex = 3;
            }
            VisibalGamename.text = gamename[Visibalgameindex].TranslateIfAvailable();
            Sort(Visibalgameindex);
            MoveFriend();
        }
    }

    void MoveFriend()
    {
        // Only the top ten after sorting get a row. Rows past the list length are hidden, so an
        // empty list hides all ten.
        int shown = Mathf.Min(FriendList.Count, 10);
        int i = 0;
        for (; i < shown; i++)
        {
            MyFriendList[i].SetActive(true);

            // Keeps the text before the first space, so 'A B' becomes 'A'.
            string friendName = FriendList[i].FullName;
            if (friendName.Contains(" "))
            {
                friendName = friendName.Substring(0, friendName.IndexOf(' '));
            }
            MyFriendList[i].transform.FindChild("Friendname").GetComponent<TextMesh>().text = friendName;

            MyFriendList[i].transform.FindChild("FriendPhoto").GetComponent<Renderer>().sharedMaterial.mainTexture = FriendList[i].ProfilePicture;

            string score = FriendList[i].Score;
            if (score != null)
            {
                string[] scores = score.Split('$');
                // Shows the field for the mode now on screen. A row whose score is null keeps the
                // text it had before.
                MyFriendList[i].transform.FindChild("Score").GetComponent<TextMesh>().text = scores[Visibalgameindex];
            }
        }
        for (; i < 10; i++)
        {
            MyFriendList[i].SetActive(false);
        }
    }

    public void SaveHighScore()
    {
        // Joins the four stored bests in gamename order, so 120, 80, 0, 45 become '120$80$0$45',
        // saves that string as FinalScore and uploads the same string.
        string scores;
        int score;
        PlayerPrefsX.GetInt("Tournament", out score);
        scores = score.ToString();
        PlayerPrefsX.GetInt("Arcade", out score);
        scores += "$" + score.ToString();
        PlayerPrefsX.GetInt("Time_Attack", out score);
        scores += "$" + score.ToString();
        PlayerPrefsX.GetInt("Single_Ball", out score);
        scores += "$" + score.ToString();

        PlayerPrefsX.SetString("FinalScore", scores);

        AISMultiplayerSocialManager.Instance.UploadScore(scores, delegate(bool success)
        {
            if (success)
            {
            }
        });
    }

    /// <summary>
    /// Orders by column k with the highest first. A missing score counts as 0 in every mode; any
    /// other must parse as an int at field k, or int.Parse throws.
    /// </summary>
    private void Sort(int k)
    {
        for (int i = 0; i < FriendList.Count; i++)
        {
            for (int j = 0; j < FriendList.Count; j++)
            {
                string st = FriendList[i].Score ?? "0$0$0$0";
                string[] tmpScore1 = st.Split('$');
                string st2 = FriendList[j].Score ?? "0$0$0$0";
                string[] tmpScore2 = st2.Split('$');
                int x = int.Parse(tmpScore1[k]);
                int y = int.Parse(tmpScore2[k]);


                // Each i is compared with every j, and the higher value moves to the lower index.
                // With fields 1, 3, 2: at i=1, 3 swaps to the front giving 3,1,2; at i=2, 2 swaps
                // before 1 giving 3,2,1.
                if (x > y)
                {
                    AISUserEnvelope f = FriendList[i];
                    FriendList[i] = FriendList[j];
                    FriendList[j] = f;
                }
            }
        }
    }

    /// <summary>
    /// When the two strings differ, or there is no online score, each mode keeps the higher of the
    /// local and the online value (no online score counts as 0); the result becomes the local values
    /// and FinalScore, is uploaded, and a refresh is scheduled two seconds later. Otherwise the
    /// online values are kept. FinalScore, which MedalCheks and sharing split, is always set, and
    /// medals are rechecked either way.
    /// </summary>
    private void CheckFirsrtTimeLocalNetworkScore()
    {
        // Set first, so DisplayFriends will not start the merge again even if a later step throws.
        firsttimescorechek = true;
        int singleBall, timeAttack, arcade, tournament;
        string localScore,save;
        int[] scores = { 0, 0, 0, 0 };
        string Fbscore = AISMultiplayerSocialManager.Instance.Self.Score;
        if (Fbscore != null)
        {
            string[] onlineScores = Fbscore.Split('$');
            for (int j = 0; j < 4; j++)
            {
                // Each of the four online fields must parse as an int, and a string with fewer
                // than four fields throws.
                scores[j] = int.Parse(onlineScores[j]);
            }
        }
        
        PlayerPrefsX.GetString("FinalScore", out localScore);
        PlayerPrefsX.GetInt("Tournament", out tournament);
        PlayerPrefsX.GetInt("Arcade", out arcade);
        PlayerPrefsX.GetInt("Time_Attack", out timeAttack);
        PlayerPrefsX.GetInt("Single_Ball", out singleBall);

        // Compares the whole joined strings, so a difference in any mode triggers the merge.
        // Example: online '100$50$0$0' and local FinalScore '90$50$0$0', with stored Tournament 90
        // and Arcade 60, gives '100$60$0$0'.
        if (localScore != Fbscore || Fbscore == null)
        {
            scores[0] = Math.Max(scores[0], tournament);
            scores[1] = Math.Max(scores[1], arcade);
            scores[2] = Math.Max(scores[2], timeAttack);
            scores[3] = Math.Max(scores[3], singleBall);
            save = scores[0].ToString();
            PlayerPrefsX.SetInt("Tournament", scores[0]);
            save += "$" + scores[1].ToString();    
            PlayerPrefsX.SetInt("Arcade", scores[1]);
            save += "$" + scores[2].ToString();    
            PlayerPrefsX.SetInt("Time_Attack", scores[2]);
            save += "$" + scores[3].ToString();
            PlayerPrefsX.SetInt("Single_Ball", scores[3]);

            PlayerPrefsX.SetString("FinalScore", save);
            

            AISMultiplayerSocialManager.Instance.UploadScore(save, delegate(bool success)
            {
                if (success)
                {
                }
            });
            // The refresh comes two seconds after the upload starts and does not wait for the
            // upload callback.
            Invoke("RefreshFriendData", 2);

            PlayerPrefsX.Save();
        }
        else
        {
            // The strings matched, so the online values are copied into the per-mode keys, keeping
            // them consistent with FinalScore.
            PlayerPrefsX.SetInt("Tournament",scores[0]);
            PlayerPrefsX.SetInt("Arcade", scores[1]);
            PlayerPrefsX.SetInt("Time_Attack", scores[2]);
            PlayerPrefsX.SetInt("Single_Ball", scores[3]);

            PlayerPrefsX.SetString("FinalScore", Fbscore);

            PlayerPrefsX.Save();
        }
        MedalCheks();
    }

    /// <summary>
    /// Reads FinalScore, which must hold four '$'-separated ints or int.Parse throws. Every medal
    /// flag is set to 1 or 0, so a lower score clears a medal earned earlier. Thresholds are 100,
    /// 500 and 1000, except Time Attack at 100, 120 and 150; Tournament 600 sets Browns and Silver
    /// to 1 and Golden to 0.
    /// </summary>
    public void MedalCheks()
    {
        string finalScore;
        int[] FinalS = { 0, 0, 0, 0 };
        PlayerPrefsX.GetString("FinalScore", out finalScore);
        string[] scores = finalScore.Split('$');
        for (int j = 0; j < 4; j++)
        {
            FinalS[j] = int.Parse(scores[j]);
        }

        if ( FinalS[0] >= 100)
        {
            PlayerPrefsX.SetInt("TournamentBrowns",1);
        }
        else
        {
            PlayerPrefsX.SetInt("TournamentBrowns",0);
        }
        if (FinalS[0] >= 500)
        {
            PlayerPrefsX.SetInt("TournamentSilver", 1);
        }
        else
        {
            PlayerPrefsX.SetInt("TournamentSilver", 0);
        }
        if (FinalS[0] >= 1000)
        {
            PlayerPrefsX.SetInt("TournamentGolden", 1);
        }
        else
        {
            PlayerPrefsX.SetInt("TournamentGolden", 0);
        }
        //Arcade
        if (FinalS[1] >= 100)
        {
            PlayerPrefsX.SetInt("ArcadeBrowns",1);
        }
        else
        {
            PlayerPrefsX.SetInt("ArcadeBrowns",0);
        }
        if (FinalS[1] >= 500)
        {
            PlayerPrefsX.SetInt("ArcadeSilver", 1);
        }
        else
        {
            PlayerPrefsX.SetInt("ArcadeSilver", 0);
        }
        if (FinalS[1] >= 1000)
        {
            PlayerPrefsX.SetInt("ArcadeGolden", 1);
        }
        else
        {
            PlayerPrefsX.SetInt("ArcadeGolden", 0);
        }
        //Time Attack

        if (FinalS[2] >= 100)
        {
            PlayerPrefsX.SetInt("Time_AttackBrowns",1);
        }
        else
        {
            PlayerPrefsX.SetInt("Time_AttackBrowns",0);
        }
        if (FinalS[2] >= 120)
        {
            PlayerPrefsX.SetInt("Time_AttackSilver", 1);
        }
        else
        {
            PlayerPrefsX.SetInt("Time_AttackSilver", 0);
        }
        if (FinalS[2] >= 150)
        {
            PlayerPrefsX.SetInt("Time_AttackGolden", 1);
        }
        else
        {
            PlayerPrefsX.SetInt("Time_AttackGolden", 0);
        }

        //Single Ball


        if (FinalS[3] >= 100)
        {
            PlayerPrefsX.SetInt("Single_BallBrowns",1);
        }
        else
        {
            PlayerPrefsX.SetInt("Single_BallBrowns",0);
        }
        if (FinalS[3] >= 500)
        {
            PlayerPrefsX.SetInt("Single_BallSilver", 1);
        }
        else
        {
            PlayerPrefsX.SetInt("Single_BallSilver", 0);
        }
        if (FinalS[3] >= 1000)
        {
            PlayerPrefsX.SetInt("Single_BallGolden", 1);
        }
        else
        {
            PlayerPrefsX.SetInt("Single_BallGolden", 0);
        }

        PlayerPrefsX.Save();

        // The flags are saved before the medal display is refreshed.
        GameControler.Instance.VisbalMedals();
    }
}
