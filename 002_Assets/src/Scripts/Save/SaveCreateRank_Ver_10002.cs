/*
 * Resets a ranking save object to its starting values by writing 0 into the progress members of
 * its _Entity. These are six last-cleared stage and episode markers, followed by a rank and
 * clear-time pair for every stage in three sets: unprefixed, Hard_ and Hell_. CreateSaveData reads
 * nothing, returns nothing and does no storage work; it only overwrites the instance the caller
 * passes in, and the caller keeps using that instance. Save and Save._Entity must both exist
 * already, because the first assignment dereferences them and a null throws NullReferenceException
 * before any member changes.
 */
using UnityEngine;

// ランキング用のクラス
public class SaveCreateRank_Ver_10002
{
    // セーブデータを作成する処理
    public static void CreateSaveData(SaveRankData_VER_1_0002 Save)
    {
        // メンバーにアプリから値を設定
        Save._Entity._LastClearStage = 0;
        // The last-clear markers come in stage and episode pairs, one pair per set: unprefixed,
        // then Hard, then Hell. Each marker is set to 0 here, so a fresh save starts with no
        // recorded last clear in any set.
        Save._Entity._LastClearEpisode = 0;
        Save._Entity._LastClearHardStage = 0;
        // The Hard pair has the same shape as the unprefixed pair above, and the Hell pair follows
        // it, which makes six markers in total.
        Save._Entity._LastClearHardEpisode = 0;
        Save._Entity._LastClearHellStage = 0;
        // The trailing 1-1 label belongs to the block that follows. Each of these labels marks one
        // group of eight stages, and its second digit matches the first digit in the member names
        // below it.
        Save._Entity._LastClearHellEpisode = 0;//1-1
        // Each stage holds two members, Rank and ClearTime, and both are reset together. If a
        // stage group is added or changed, both members of the pair must be handled here.
        Save._Entity._Stage1_1Rank = 0;
        Save._Entity._Stage1_1ClearTime = 0;
        // Worked count for one group: stages _1 through _8, at two members each, give 16
        // assignments. The seven groups of a set therefore give 7 × 8 × 2 = 112.
        Save._Entity._Stage1_2Rank = 0;
        Save._Entity._Stage1_2ClearTime = 0;
        Save._Entity._Stage1_3Rank = 0;
        Save._Entity._Stage1_3ClearTime = 0;
        Save._Entity._Stage1_4Rank = 0;
        Save._Entity._Stage1_4ClearTime = 0;
        // No assignment here reads another member. Each line writes a differently named target, so
        // the lines within a group have no order dependency on one another.
        Save._Entity._Stage1_5Rank = 0;
        Save._Entity._Stage1_5ClearTime = 0;
        Save._Entity._Stage1_6Rank = 0;
        Save._Entity._Stage1_6ClearTime = 0;
        Save._Entity._Stage1_7Rank = 0;
        Save._Entity._Stage1_7ClearTime = 0;
        // Stage _8 is the last index in every group shown, so each group covers exactly eight
        // stages.
        Save._Entity._Stage1_8Rank = 0;
        Save._Entity._Stage1_8ClearTime = 0;

        //1-2
        Save._Entity._Stage2_1Rank = 0;
        // The 1-2 label covers the members named Stage2_. It follows the same Rank and ClearTime
        // pairing as 1-1.
        Save._Entity._Stage2_1ClearTime = 0;
        Save._Entity._Stage2_2Rank = 0;
        Save._Entity._Stage2_2ClearTime = 0;
        Save._Entity._Stage2_3Rank = 0;
        Save._Entity._Stage2_3ClearTime = 0;
        Save._Entity._Stage2_4Rank = 0;
        Save._Entity._Stage2_4ClearTime = 0;
        Save._Entity._Stage2_5Rank = 0;
        Save._Entity._Stage2_5ClearTime = 0;
        Save._Entity._Stage2_6Rank = 0;
        Save._Entity._Stage2_6ClearTime = 0;
        Save._Entity._Stage2_7Rank = 0;
        Save._Entity._Stage2_7ClearTime = 0;
        // Whatever the caller's object held before, including results already loaded from disk, is
        // replaced. Calling this method on a live save clears the recorded progress in that
        // object.
        Save._Entity._Stage2_8Rank = 0;
        Save._Entity._Stage2_8ClearTime = 0;

        //1-3
        Save._Entity._Stage3_1Rank = 0;
        // Group 1-3 maps to the Stage3_ members and repeats the eight-stage pattern.
        Save._Entity._Stage3_1ClearTime = 0;
        Save._Entity._Stage3_2Rank = 0;
        Save._Entity._Stage3_2ClearTime = 0;
        Save._Entity._Stage3_3Rank = 0;
        Save._Entity._Stage3_3ClearTime = 0;
        Save._Entity._Stage3_4Rank = 0;
        Save._Entity._Stage3_4ClearTime = 0;
        Save._Entity._Stage3_5Rank = 0;
        Save._Entity._Stage3_5ClearTime = 0;
        Save._Entity._Stage3_6Rank = 0;
        Save._Entity._Stage3_6ClearTime = 0;
        Save._Entity._Stage3_7Rank = 0;
        Save._Entity._Stage3_7ClearTime = 0;
        Save._Entity._Stage3_8Rank = 0;
        Save._Entity._Stage3_8ClearTime = 0;

        //1-4
        Save._Entity._Stage4_1Rank = 0;
        // Group 1-4 maps to the Stage4_ members, again with eight Rank and ClearTime pairs.
        Save._Entity._Stage4_1ClearTime = 0;
        Save._Entity._Stage4_2Rank = 0;
        Save._Entity._Stage4_2ClearTime = 0;
        Save._Entity._Stage4_3Rank = 0;
        Save._Entity._Stage4_3ClearTime = 0;
        Save._Entity._Stage4_4Rank = 0;
        Save._Entity._Stage4_4ClearTime = 0;
        Save._Entity._Stage4_5Rank = 0;
        Save._Entity._Stage4_5ClearTime = 0;
        Save._Entity._Stage4_6Rank = 0;
        Save._Entity._Stage4_6ClearTime = 0;
        Save._Entity._Stage4_7Rank = 0;
        Save._Entity._Stage4_7ClearTime = 0;
        Save._Entity._Stage4_8Rank = 0;
        Save._Entity._Stage4_8ClearTime = 0;

        //1-5
        Save._Entity._Stage5_1Rank = 0;
        // Group 1-5 maps to the Stage5_ members. The pattern stays the same, so a missing line
        // shows up as a break in the _1 to _8 sequence.
        Save._Entity._Stage5_1ClearTime = 0;
        Save._Entity._Stage5_2Rank = 0;
        Save._Entity._Stage5_2ClearTime = 0;
        Save._Entity._Stage5_3Rank = 0;
        Save._Entity._Stage5_3ClearTime = 0;
        Save._Entity._Stage5_4Rank = 0;
        Save._Entity._Stage5_4ClearTime = 0;
        Save._Entity._Stage5_5Rank = 0;
        Save._Entity._Stage5_5ClearTime = 0;
        Save._Entity._Stage5_6Rank = 0;
        Save._Entity._Stage5_6ClearTime = 0;
        Save._Entity._Stage5_7Rank = 0;
        Save._Entity._Stage5_7ClearTime = 0;
        Save._Entity._Stage5_8Rank = 0;
        Save._Entity._Stage5_8ClearTime = 0;

        //1-6
        Save._Entity._Stage6_1Rank = 0;
        // Group 1-6 maps to the Stage6_ members.
        Save._Entity._Stage6_1ClearTime = 0;
        Save._Entity._Stage6_2Rank = 0;
        Save._Entity._Stage6_2ClearTime = 0;
        Save._Entity._Stage6_3Rank = 0;
        Save._Entity._Stage6_3ClearTime = 0;
        Save._Entity._Stage6_4Rank = 0;
        Save._Entity._Stage6_4ClearTime = 0;
        Save._Entity._Stage6_5Rank = 0;
        Save._Entity._Stage6_5ClearTime = 0;
        Save._Entity._Stage6_6Rank = 0;
        Save._Entity._Stage6_6ClearTime = 0;
        Save._Entity._Stage6_7Rank = 0;
        Save._Entity._Stage6_7ClearTime = 0;
        Save._Entity._Stage6_8Rank = 0;
        Save._Entity._Stage6_8ClearTime = 0;

        //1-7
        Save._Entity._Stage7_1Rank = 0;
        // Group 1-7 maps to the Stage7_ members and is the last unprefixed group. It closes the
        // first set of 112 stage assignments.
        Save._Entity._Stage7_1ClearTime = 0;
        Save._Entity._Stage7_2Rank = 0;
        Save._Entity._Stage7_2ClearTime = 0;
        Save._Entity._Stage7_3Rank = 0;
        Save._Entity._Stage7_3ClearTime = 0;
        Save._Entity._Stage7_4Rank = 0;
        Save._Entity._Stage7_4ClearTime = 0;
        Save._Entity._Stage7_5Rank = 0;
        Save._Entity._Stage7_5ClearTime = 0;
        Save._Entity._Stage7_6Rank = 0;
        Save._Entity._Stage7_6ClearTime = 0;
        Save._Entity._Stage7_7Rank = 0;
        Save._Entity._Stage7_7ClearTime = 0;
        // With Stage7_8 done, every unprefixed stage from Stage1_1 to Stage7_8 has its rank and
        // time at 0.
        Save._Entity._Stage7_8Rank = 0;
        Save._Entity._Stage7_8ClearTime = 0;

        //ハード

        //1-1
        Save._Entity._Hard_Stage1_1Rank = 0;
        // The Hard set begins here and mirrors the unprefixed layout exactly: seven groups of
        // eight stages under a Hard_ prefix. Rank and ClearTime are reset as a pair for each
        // stage.
        Save._Entity._Hard_Stage1_1ClearTime = 0;
        Save._Entity._Hard_Stage1_2Rank = 0;
        Save._Entity._Hard_Stage1_2ClearTime = 0;
        Save._Entity._Hard_Stage1_3Rank = 0;
        Save._Entity._Hard_Stage1_3ClearTime = 0;
        Save._Entity._Hard_Stage1_4Rank = 0;
        Save._Entity._Hard_Stage1_4ClearTime = 0;
        Save._Entity._Hard_Stage1_5Rank = 0;
        Save._Entity._Hard_Stage1_5ClearTime = 0;
        Save._Entity._Hard_Stage1_6Rank = 0;
        Save._Entity._Hard_Stage1_6ClearTime = 0;
        Save._Entity._Hard_Stage1_7Rank = 0;
        Save._Entity._Hard_Stage1_7ClearTime = 0;
        Save._Entity._Hard_Stage1_8Rank = 0;
        Save._Entity._Hard_Stage1_8ClearTime = 0;

        //1-2
        Save._Entity._Hard_Stage2_1Rank = 0;
        // Hard group 1-2 maps to the Hard_Stage2_ members.
        Save._Entity._Hard_Stage2_1ClearTime = 0;
        Save._Entity._Hard_Stage2_2Rank = 0;
        Save._Entity._Hard_Stage2_2ClearTime = 0;
        Save._Entity._Hard_Stage2_3Rank = 0;
        Save._Entity._Hard_Stage2_3ClearTime = 0;
        Save._Entity._Hard_Stage2_4Rank = 0;
        Save._Entity._Hard_Stage2_4ClearTime = 0;
        Save._Entity._Hard_Stage2_5Rank = 0;
        Save._Entity._Hard_Stage2_5ClearTime = 0;
        Save._Entity._Hard_Stage2_6Rank = 0;
        Save._Entity._Hard_Stage2_6ClearTime = 0;
        Save._Entity._Hard_Stage2_7Rank = 0;
        Save._Entity._Hard_Stage2_7ClearTime = 0;
        Save._Entity._Hard_Stage2_8Rank = 0;
        Save._Entity._Hard_Stage2_8ClearTime = 0;

        //1-3
        Save._Entity._Hard_Stage3_1Rank = 0;
        // Hard group 1-3 maps to the Hard_Stage3_ members.
        Save._Entity._Hard_Stage3_1ClearTime = 0;
        Save._Entity._Hard_Stage3_2Rank = 0;
        Save._Entity._Hard_Stage3_2ClearTime = 0;
        Save._Entity._Hard_Stage3_3Rank = 0;
        Save._Entity._Hard_Stage3_3ClearTime = 0;
        Save._Entity._Hard_Stage3_4Rank = 0;
        Save._Entity._Hard_Stage3_4ClearTime = 0;
        Save._Entity._Hard_Stage3_5Rank = 0;
        Save._Entity._Hard_Stage3_5ClearTime = 0;
        Save._Entity._Hard_Stage3_6Rank = 0;
        Save._Entity._Hard_Stage3_6ClearTime = 0;
        Save._Entity._Hard_Stage3_7Rank = 0;
        Save._Entity._Hard_Stage3_7ClearTime = 0;
        Save._Entity._Hard_Stage3_8Rank = 0;
        Save._Entity._Hard_Stage3_8ClearTime = 0;

        //1-4
        Save._Entity._Hard_Stage4_1Rank = 0;
        // Hard group 1-4 maps to the Hard_Stage4_ members, with the same eight pairs.
        Save._Entity._Hard_Stage4_1ClearTime = 0;
        Save._Entity._Hard_Stage4_2Rank = 0;
        Save._Entity._Hard_Stage4_2ClearTime = 0;
        Save._Entity._Hard_Stage4_3Rank = 0;
        Save._Entity._Hard_Stage4_3ClearTime = 0;
        Save._Entity._Hard_Stage4_4Rank = 0;
        Save._Entity._Hard_Stage4_4ClearTime = 0;
        Save._Entity._Hard_Stage4_5Rank = 0;
        Save._Entity._Hard_Stage4_5ClearTime = 0;
        Save._Entity._Hard_Stage4_6Rank = 0;
        Save._Entity._Hard_Stage4_6ClearTime = 0;
        Save._Entity._Hard_Stage4_7Rank = 0;
        Save._Entity._Hard_Stage4_7ClearTime = 0;
        Save._Entity._Hard_Stage4_8Rank = 0;
        Save._Entity._Hard_Stage4_8ClearTime = 0;

        //1-5
        Save._Entity._Hard_Stage5_1Rank = 0;
        // Hard group 1-5 maps to the Hard_Stage5_ members.
        Save._Entity._Hard_Stage5_1ClearTime = 0;
        Save._Entity._Hard_Stage5_2Rank = 0;
        Save._Entity._Hard_Stage5_2ClearTime = 0;
        Save._Entity._Hard_Stage5_3Rank = 0;
        Save._Entity._Hard_Stage5_3ClearTime = 0;
        Save._Entity._Hard_Stage5_4Rank = 0;
        Save._Entity._Hard_Stage5_4ClearTime = 0;
        Save._Entity._Hard_Stage5_5Rank = 0;
        Save._Entity._Hard_Stage5_5ClearTime = 0;
        Save._Entity._Hard_Stage5_6Rank = 0;
        Save._Entity._Hard_Stage5_6ClearTime = 0;
        Save._Entity._Hard_Stage5_7Rank = 0;
        Save._Entity._Hard_Stage5_7ClearTime = 0;
        Save._Entity._Hard_Stage5_8Rank = 0;
        Save._Entity._Hard_Stage5_8ClearTime = 0;

        //1-6
        Save._Entity._Hard_Stage6_1Rank = 0;
        // Hard group 1-6 maps to the Hard_Stage6_ members.
        Save._Entity._Hard_Stage6_1ClearTime = 0;
        Save._Entity._Hard_Stage6_2Rank = 0;
        Save._Entity._Hard_Stage6_2ClearTime = 0;
        Save._Entity._Hard_Stage6_3Rank = 0;
        Save._Entity._Hard_Stage6_3ClearTime = 0;
        Save._Entity._Hard_Stage6_4Rank = 0;
        Save._Entity._Hard_Stage6_4ClearTime = 0;
        Save._Entity._Hard_Stage6_5Rank = 0;
        Save._Entity._Hard_Stage6_5ClearTime = 0;
        Save._Entity._Hard_Stage6_6Rank = 0;
        Save._Entity._Hard_Stage6_6ClearTime = 0;
        Save._Entity._Hard_Stage6_7Rank = 0;
        Save._Entity._Hard_Stage6_7ClearTime = 0;
        Save._Entity._Hard_Stage6_8Rank = 0;
        Save._Entity._Hard_Stage6_8ClearTime = 0;

        //1-7
        Save._Entity._Hard_Stage7_1Rank = 0;
        // Hard group 1-7 maps to the Hard_Stage7_ members and ends the Hard set. Together with the
        // unprefixed set, that makes 224 stage assignments so far.
        Save._Entity._Hard_Stage7_1ClearTime = 0;
        Save._Entity._Hard_Stage7_2Rank = 0;
        Save._Entity._Hard_Stage7_2ClearTime = 0;
        Save._Entity._Hard_Stage7_3Rank = 0;
        Save._Entity._Hard_Stage7_3ClearTime = 0;
        Save._Entity._Hard_Stage7_4Rank = 0;
        Save._Entity._Hard_Stage7_4ClearTime = 0;
        Save._Entity._Hard_Stage7_5Rank = 0;
        Save._Entity._Hard_Stage7_5ClearTime = 0;
        Save._Entity._Hard_Stage7_6Rank = 0;
        Save._Entity._Hard_Stage7_6ClearTime = 0;
        Save._Entity._Hard_Stage7_7Rank = 0;
        Save._Entity._Hard_Stage7_7ClearTime = 0;
        // The Hard set ends at Hard_Stage7_8. A new Hard stage member would need its own reset
        // line added in this region.
        Save._Entity._Hard_Stage7_8Rank = 0;
        Save._Entity._Hard_Stage7_8ClearTime = 0;

        //ヘル

        //1-1
        Save._Entity._Hell_Stage1_1Rank = 0;
        // The Hell set begins here with the same seven-by-eight layout under a Hell_ prefix. Each
        // stage again has a Rank and a ClearTime, both set to 0.
        Save._Entity._Hell_Stage1_1ClearTime = 0;
        Save._Entity._Hell_Stage1_2Rank = 0;
        Save._Entity._Hell_Stage1_2ClearTime = 0;
        Save._Entity._Hell_Stage1_3Rank = 0;
        Save._Entity._Hell_Stage1_3ClearTime = 0;
        Save._Entity._Hell_Stage1_4Rank = 0;
        Save._Entity._Hell_Stage1_4ClearTime = 0;
        Save._Entity._Hell_Stage1_5Rank = 0;
        Save._Entity._Hell_Stage1_5ClearTime = 0;
        Save._Entity._Hell_Stage1_6Rank = 0;
        Save._Entity._Hell_Stage1_6ClearTime = 0;
        Save._Entity._Hell_Stage1_7Rank = 0;
        Save._Entity._Hell_Stage1_7ClearTime = 0;
        Save._Entity._Hell_Stage1_8Rank = 0;
        Save._Entity._Hell_Stage1_8ClearTime = 0;

        //1-2
        Save._Entity._Hell_Stage2_1Rank = 0;
        // Hell group 1-2 maps to the Hell_Stage2_ members.
        Save._Entity._Hell_Stage2_1ClearTime = 0;
        Save._Entity._Hell_Stage2_2Rank = 0;
        Save._Entity._Hell_Stage2_2ClearTime = 0;
        Save._Entity._Hell_Stage2_3Rank = 0;
        Save._Entity._Hell_Stage2_3ClearTime = 0;
        Save._Entity._Hell_Stage2_4Rank = 0;
        Save._Entity._Hell_Stage2_4ClearTime = 0;
        Save._Entity._Hell_Stage2_5Rank = 0;
        Save._Entity._Hell_Stage2_5ClearTime = 0;
        Save._Entity._Hell_Stage2_6Rank = 0;
        Save._Entity._Hell_Stage2_6ClearTime = 0;
        Save._Entity._Hell_Stage2_7Rank = 0;
        Save._Entity._Hell_Stage2_7ClearTime = 0;
        Save._Entity._Hell_Stage2_8Rank = 0;
        Save._Entity._Hell_Stage2_8ClearTime = 0;

        //1-3
        Save._Entity._Hell_Stage3_1Rank = 0;
        // Hell group 1-3 maps to the Hell_Stage3_ members.
        Save._Entity._Hell_Stage3_1ClearTime = 0;
        Save._Entity._Hell_Stage3_2Rank = 0;
        Save._Entity._Hell_Stage3_2ClearTime = 0;
        Save._Entity._Hell_Stage3_3Rank = 0;
        Save._Entity._Hell_Stage3_3ClearTime = 0;
        Save._Entity._Hell_Stage3_4Rank = 0;
        Save._Entity._Hell_Stage3_4ClearTime = 0;
        Save._Entity._Hell_Stage3_5Rank = 0;
        Save._Entity._Hell_Stage3_5ClearTime = 0;
        Save._Entity._Hell_Stage3_6Rank = 0;
        Save._Entity._Hell_Stage3_6ClearTime = 0;
        Save._Entity._Hell_Stage3_7Rank = 0;
        Save._Entity._Hell_Stage3_7ClearTime = 0;
        Save._Entity._Hell_Stage3_8Rank = 0;
        Save._Entity._Hell_Stage3_8ClearTime = 0;

        //1-4
        Save._Entity._Hell_Stage4_1Rank = 0;
        // Hell group 1-4 maps to the Hell_Stage4_ members.
        Save._Entity._Hell_Stage4_1ClearTime = 0;
        Save._Entity._Hell_Stage4_2Rank = 0;
        Save._Entity._Hell_Stage4_2ClearTime = 0;
        Save._Entity._Hell_Stage4_3Rank = 0;
        Save._Entity._Hell_Stage4_3ClearTime = 0;
        Save._Entity._Hell_Stage4_4Rank = 0;
        Save._Entity._Hell_Stage4_4ClearTime = 0;
        Save._Entity._Hell_Stage4_5Rank = 0;
        Save._Entity._Hell_Stage4_5ClearTime = 0;
        Save._Entity._Hell_Stage4_6Rank = 0;
        Save._Entity._Hell_Stage4_6ClearTime = 0;
        Save._Entity._Hell_Stage4_7Rank = 0;
        Save._Entity._Hell_Stage4_7ClearTime = 0;
        Save._Entity._Hell_Stage4_8Rank = 0;
        Save._Entity._Hell_Stage4_8ClearTime = 0;

        //1-5
        Save._Entity._Hell_Stage5_1Rank = 0;
        // Hell group 1-5 maps to the Hell_Stage5_ members.
        Save._Entity._Hell_Stage5_1ClearTime = 0;
        Save._Entity._Hell_Stage5_2Rank = 0;
        Save._Entity._Hell_Stage5_2ClearTime = 0;
        Save._Entity._Hell_Stage5_3Rank = 0;
        Save._Entity._Hell_Stage5_3ClearTime = 0;
        Save._Entity._Hell_Stage5_4Rank = 0;
        Save._Entity._Hell_Stage5_4ClearTime = 0;
        Save._Entity._Hell_Stage5_5Rank = 0;
        Save._Entity._Hell_Stage5_5ClearTime = 0;
        Save._Entity._Hell_Stage5_6Rank = 0;
        Save._Entity._Hell_Stage5_6ClearTime = 0;
        Save._Entity._Hell_Stage5_7Rank = 0;
        Save._Entity._Hell_Stage5_7ClearTime = 0;
        Save._Entity._Hell_Stage5_8Rank = 0;
        Save._Entity._Hell_Stage5_8ClearTime = 0;

        //1-6
        Save._Entity._Hell_Stage6_1Rank = 0;
        // Hell group 1-6 maps to the Hell_Stage6_ members.
        Save._Entity._Hell_Stage6_1ClearTime = 0;
        Save._Entity._Hell_Stage6_2Rank = 0;
        Save._Entity._Hell_Stage6_2ClearTime = 0;
        Save._Entity._Hell_Stage6_3Rank = 0;
        Save._Entity._Hell_Stage6_3ClearTime = 0;
        Save._Entity._Hell_Stage6_4Rank = 0;
        Save._Entity._Hell_Stage6_4ClearTime = 0;
        Save._Entity._Hell_Stage6_5Rank = 0;
        Save._Entity._Hell_Stage6_5ClearTime = 0;
        Save._Entity._Hell_Stage6_6Rank = 0;
        Save._Entity._Hell_Stage6_6ClearTime = 0;
        Save._Entity._Hell_Stage6_7Rank = 0;
        Save._Entity._Hell_Stage6_7ClearTime = 0;
        Save._Entity._Hell_Stage6_8Rank = 0;
        Save._Entity._Hell_Stage6_8ClearTime = 0;

        //1-7
        Save._Entity._Hell_Stage7_1Rank = 0;
        // Hell group 1-7 maps to the Hell_Stage7_ members and is the last group in the method.
        Save._Entity._Hell_Stage7_1ClearTime = 0;
        Save._Entity._Hell_Stage7_2Rank = 0;
        Save._Entity._Hell_Stage7_2ClearTime = 0;
        Save._Entity._Hell_Stage7_3Rank = 0;
        Save._Entity._Hell_Stage7_3ClearTime = 0;
        Save._Entity._Hell_Stage7_4Rank = 0;
        Save._Entity._Hell_Stage7_4ClearTime = 0;
        Save._Entity._Hell_Stage7_5Rank = 0;
        Save._Entity._Hell_Stage7_5ClearTime = 0;
        Save._Entity._Hell_Stage7_6Rank = 0;
        Save._Entity._Hell_Stage7_6ClearTime = 0;
        Save._Entity._Hell_Stage7_7Rank = 0;
        Save._Entity._Hell_Stage7_7ClearTime = 0;
        // Final pair. Adding the six markers to the 3 × 112 stage members gives 342 assignments in
        // total. After this line the method returns, with every listed member of Save._Entity
        // holding 0.
        Save._Entity._Hell_Stage7_8Rank = 0;
        Save._Entity._Hell_Stage7_8ClearTime = 0;
    }
};
