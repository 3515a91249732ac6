/*
 * Uploads locally stored results to the platform leaderboard when a posting menu is shown. Job
 * loads every local result; with none, it marks posting done and opens the leaderboard. Otherwise
 * it puts the menu in its waiting state and posts the first result. Each success deletes that
 * result locally and posts the next, so results go one at a time in order. After the last one, the
 * menu succeeds and the leaderboard opens. A failure stops the chain, leaves the unposted results
 * stored, and marks the menu failed.
 */
using UnityEngine;
using System.Collections.Generic;

public class SynchronizeDecorator : Decorator {
    private PostingController mcPostingController;
    private Leaderboard leaderboardCache;
    private LocalPublisher publisherCache;
    private LinkedList<Statistic.Result>results;
    private LocalPublisher.LocalLeaderboard local;

    private Leaderboard leaderboard {
        get {
            if(leaderboardCache==null) {
                // Android uses the OpenFeint adapter; every other platform uses the Game Center
                // adapter.
                if(RuntimeAppInfo.current.platform==RuntimePlatform.Android) {
                    leaderboardCache=GetLeaderboard<OpenFeintAndroidAdapter>();
                }else {
                    leaderboardCache=GetLeaderboard<GameCenterAdapter>();
                }
            }
            return leaderboardCache;
        }
    }

    private LocalPublisher publisher {
        get {
            if(publisherCache==null) {
                // Reuses a publisher already in the scene before creating one.
                publisherCache=(LocalPublisher)FindObjectOfType(typeof(LocalPublisher));
            }
            if(publisherCache==null) {
                publisherCache=Creatable.Create<LocalPublisher>();
            }
            return publisherCache;
        }
    }

    protected override void Job (MenuController mc) {
        // Other menu types are ignored.
        if(!(mc is PostingController)) {
            return;
        }
        mcPostingController=mc as PostingController;
        local=publisher.GetLeaderboard();
        // A copy of the stored results, consumed from the front as posts succeed.
        results=new LinkedList<Statistic.Result>(local.GetAll());
        if(results.Count==0) {
            mcPostingController.Success();
            leaderboard.Show();
        }else {
            mcPostingController.Wait();
            // Handlers stay subscribed for the whole chain and are removed when it finishes or
            // fails.
            Register(leaderboard);
            leaderboard.Post(results.First.Value.location,results.First.Value.weight);
        }
    }

    private void Register (Leaderboard l) {
        l.onPostSuccess+=OnPosted;
        l.onPostFailed+=OnFailed;
    }
    private void Unregister (Leaderboard l) {
        l.onPostSuccess-=OnPosted;
        l.onPostFailed-=OnFailed;
    }

    private void OnPosted (Leaderboard l) {
        // For example, with three results: result 1 succeeds, is deleted, and result 2 is posted,
        // and the same happens for result 2; on result 3 the count is 1, so it is deleted and the
        // chain ends.
        if(results.Count>1) {
            local.Delete(results.First.Value);
            results.RemoveFirst();
            leaderboard.Post(results.First.Value.location,results.First.Value.weight);
        }else {
            local.Delete(results.First.Value);
            Unregister(l);
            mcPostingController.Success();
            leaderboard.Show();
        }
    }
    private void OnFailed (Leaderboard l) {
        // The failed result and any after it are not deleted, so a later Job posts them again.
        Unregister(l);
        mcPostingController.Failed();
    }

    private T GetLeaderboard<T> () where T : Leaderboard {
        // Reuses an existing component of that type from the scene, creating one only if none
        // exists.
        T result=(T)FindObjectOfType(typeof(T));
        if(result==null) {
            result=Creatable.Create<T>();
        }
        return result;
    }
}
