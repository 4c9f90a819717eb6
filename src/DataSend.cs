/*
 * Static helpers send stage results to the web history service. The first passes a full set of
 * stage statistics and a caller's callback with a leading value of 1. The second sends only basic
 * arcade results with a leading value of 5. The ranking method sends the score and the total.
 */
using UnityEngine;
using Cross.WebService;
using Utility = Cross.Utility;

//	検証結果をPOSTするスクリプト
public class DataSend
{
    //	--------- バーベキュー ----------
    //	コモンヒストリ

    public static void SendCommonHistroy(int stageNumber, int miss, int score , int playTime, 
                                            int maxMoves, int restMoves, int deathMoves, int deathNG, int shootAll, int shootHit,
                                            int wind, int star3, int star2, int star1, System.Action<Cross.JsonOperation> jo)
    {
        // The statistics fill the positions after the id from Utility.GenerateId and two nulls.
        // Sixteen trailing nulls pass nothing for the remaining positions, and jo is passed as the
        // last argument.
        Service.InsertCommonHistory(1,
                                    Utility.GenerateId,
                                    null,
                                    null,
                                    stageNumber,
                                    miss,
                                    score,
                                    playTime,
                                    maxMoves,
                                    restMoves,
                                    deathMoves,
                                    deathNG,
                                    shootAll,
                                    shootHit,
                                    wind,
                                    star3,
                                    star2,
                                    star1,
                                    null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                                    jo);
    }

    //	-------- アーケード -------------
    //	コモンヒストリ

    public static void SendCommonHistroyArcade(int stageNumber, int miss, int score, int playTime)
    {
        // This uses a shorter argument list: four results followed by null and 2, with no callback
        // passed.
        Service.InsertCommonHistory(5,
                                    Utility.GenerateId,
                                    null,
                                    null,
                                    stageNumber,
                                    miss,
                                    score,
                                    playTime,
                                    null,
                                    2);
    }

    //	--------------- 共通 ------------------
    //	ランキング

    public static void SendRanking(int allStageScore, int totalScore)
    {
        RankingService.UpdateScore(allStageScore, null, null, null);
        RankingService.UpdateTotal(totalScore, null, null, null);
    }
}
