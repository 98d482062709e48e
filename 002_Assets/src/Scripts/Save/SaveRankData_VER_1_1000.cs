/*
 * Holds the 1_1000 rank data kept apart from the player save, in three blocks of fields:
 * unprefixed, Hard_ and Hell_. Each block has a last-cleared stage and episode, then an int rank
 * and a float clear time for every stage from 1_1 to 7_8, giving 7 × 8 = 56 pairs per block, 168
 * pairs in all and 342 fields with the six last-clear fields. VersionManager loads it through
 * GameSaveLoad.LoadRankXML and has SaveCreateRank_Ver_11000 build or upgrade it.
 */
using UnityEngine;

/// <summary>
/// Wraps the struct in a class so that one reference can be passed around and filled in place by
/// the creation and upgrade calls.
/// </summary>
public class SaveRankData_VER_1_1000
{
	/// <summary>
	/// A value type: assigning _Entity to a local copies all 342 fields, so edits must go through
	/// the owning object's _Entity field to be kept. Every field starts at 0 or 0f in a new
	/// instance.
	/// </summary>
	public struct SaveRankDataEntity
	{
		//마지막 스테이지 클리어
		public int _LastClearStage;
		public int _LastClearEpisode;

		//마지막 하드 스테이지 클리어
		public int _LastClearHardStage;
		public int _LastClearHardEpisode;

		//마지막 헬 스테이지 클리어
		public int _LastClearHellStage;
		public int _LastClearHellEpisode;

		//각 스테이지 등급
		public int _Stage1_1Rank;
		public float _Stage1_1ClearTime;
		
		public int _Stage1_2Rank;
		public float _Stage1_2ClearTime;
		
		public int _Stage1_3Rank;
		public float _Stage1_3ClearTime;
		
		public int _Stage1_4Rank;
		public float _Stage1_4ClearTime;
		
		public int _Stage1_5Rank;
		public float _Stage1_5ClearTime;
		
		public int _Stage1_6Rank;
		public float _Stage1_6ClearTime;
		
		public int _Stage1_7Rank;
		public float _Stage1_7ClearTime;
		
		public int _Stage1_8Rank;
		public float _Stage1_8ClearTime;
		
		/// <summary>
		/// Pairs 9 to 16 of the unprefixed block; for example 2_3 is (2-1)*8+3 = 11th.
		/// </summary>
		public int _Stage2_1Rank;
		public float _Stage2_1ClearTime;
		
		public int _Stage2_2Rank;
		public float _Stage2_2ClearTime;
		
		public int _Stage2_3Rank;
		public float _Stage2_3ClearTime;
		
		public int _Stage2_4Rank;
		public float _Stage2_4ClearTime;
		
		public int _Stage2_5Rank;
		public float _Stage2_5ClearTime;
		
		public int _Stage2_6Rank;
		public float _Stage2_6ClearTime;
		
		public int _Stage2_7Rank;
		public float _Stage2_7ClearTime;
		
		public int _Stage2_8Rank;
		public float _Stage2_8ClearTime;
		
		/// <summary>
		/// Pairs 17 to 24; 3_5 is (3-1)*8+5 = 21st.
		/// </summary>
		public int _Stage3_1Rank;
		public float _Stage3_1ClearTime;
		
		public int _Stage3_2Rank;
		public float _Stage3_2ClearTime;
		
		public int _Stage3_3Rank;
		public float _Stage3_3ClearTime;
		
		public int _Stage3_4Rank;
		public float _Stage3_4ClearTime;
		
		public int _Stage3_5Rank;
		public float _Stage3_5ClearTime;
		
		public int _Stage3_6Rank;
		public float _Stage3_6ClearTime;
		
		public int _Stage3_7Rank;
		public float _Stage3_7ClearTime;
		
		public int _Stage3_8Rank;
		public float _Stage3_8ClearTime;
		
		/// <summary>
		/// Pairs 25 to 32; 4_8 is the 32nd and the last with first number 4.
		/// </summary>
		public int _Stage4_1Rank;
		public float _Stage4_1ClearTime;
		
		public int _Stage4_2Rank;
		public float _Stage4_2ClearTime;
		
		public int _Stage4_3Rank;
		public float _Stage4_3ClearTime;
		
		public int _Stage4_4Rank;
		public float _Stage4_4ClearTime;
		
		public int _Stage4_5Rank;
		public float _Stage4_5ClearTime;
		
		public int _Stage4_6Rank;
		public float _Stage4_6ClearTime;
		
		public int _Stage4_7Rank;
		public float _Stage4_7ClearTime;
		
		public int _Stage4_8Rank;
		public float _Stage4_8ClearTime;
		
		/// <summary>
		/// Pairs 33 to 40; 5_1 is (5-1)*8+1 = 33rd.
		/// </summary>
		public int _Stage5_1Rank;
		public float _Stage5_1ClearTime;
		
		public int _Stage5_2Rank;
		public float _Stage5_2ClearTime;
		
		public int _Stage5_3Rank;
		public float _Stage5_3ClearTime;
		
		public int _Stage5_4Rank;
		public float _Stage5_4ClearTime;
		
		public int _Stage5_5Rank;
		public float _Stage5_5ClearTime;
		
		public int _Stage5_6Rank;
		public float _Stage5_6ClearTime;
		
		public int _Stage5_7Rank;
		public float _Stage5_7ClearTime;
		
		public int _Stage5_8Rank;
		public float _Stage5_8ClearTime;
		
		/// <summary>
		/// Pairs 41 to 48; 6_4 is (6-1)*8+4 = 44th.
		/// </summary>
		public int _Stage6_1Rank;
		public float _Stage6_1ClearTime;
		
		public int _Stage6_2Rank;
		public float _Stage6_2ClearTime;
		
		public int _Stage6_3Rank;
		public float _Stage6_3ClearTime;
		
		public int _Stage6_4Rank;
		public float _Stage6_4ClearTime;
		
		public int _Stage6_5Rank;
		public float _Stage6_5ClearTime;
		
		public int _Stage6_6Rank;
		public float _Stage6_6ClearTime;
		
		public int _Stage6_7Rank;
		public float _Stage6_7ClearTime;
		
		public int _Stage6_8Rank;
		public float _Stage6_8ClearTime;
		
		/// <summary>
		/// Pairs 49 to 56; 7_8 closes the unprefixed block at 56 pairs, the same count as each of
		/// the Hard_ and Hell_ blocks.
		/// </summary>
		public int _Stage7_1Rank;
		public float _Stage7_1ClearTime;
		
		public int _Stage7_2Rank;
		public float _Stage7_2ClearTime;
		
		public int _Stage7_3Rank;
		public float _Stage7_3ClearTime;
		
		public int _Stage7_4Rank;
		public float _Stage7_4ClearTime;
		
		public int _Stage7_5Rank;
		public float _Stage7_5ClearTime;
		
		public int _Stage7_6Rank;
		public float _Stage7_6ClearTime;
		
		public int _Stage7_7Rank;
		public float _Stage7_7ClearTime;
		
		public int _Stage7_8Rank;
		public float _Stage7_8ClearTime;
		
		/// <summary>
		/// The Hard_ block starts here and repeats the unprefixed layout, a _Hard_StageX_YRank
		/// followed by its _Hard_StageX_YClearTime. Its overall pair number is 56 + (X-1)*8+Y, so
		/// 1_1 is the 57th pair in the struct.
		/// </summary>
		public int _Hard_Stage1_1Rank;
		public float _Hard_Stage1_1ClearTime;

		public int _Hard_Stage1_2Rank;
		public float _Hard_Stage1_2ClearTime;

		public int _Hard_Stage1_3Rank;
		public float _Hard_Stage1_3ClearTime;

		public int _Hard_Stage1_4Rank;
		public float _Hard_Stage1_4ClearTime;

		public int _Hard_Stage1_5Rank;
		public float _Hard_Stage1_5ClearTime;

		public int _Hard_Stage1_6Rank;
		public float _Hard_Stage1_6ClearTime;

		public int _Hard_Stage1_7Rank;
		public float _Hard_Stage1_7ClearTime;

		public int _Hard_Stage1_8Rank;
		public float _Hard_Stage1_8ClearTime;
		
		/// <summary>
		/// Hard_ pairs 9 to 16, overall 65 to 72.
		/// </summary>
		public int _Hard_Stage2_1Rank;
		public float _Hard_Stage2_1ClearTime;

		public int _Hard_Stage2_2Rank;
		public float _Hard_Stage2_2ClearTime;

		public int _Hard_Stage2_3Rank;
		public float _Hard_Stage2_3ClearTime;

		public int _Hard_Stage2_4Rank;
		public float _Hard_Stage2_4ClearTime;

		public int _Hard_Stage2_5Rank;
		public float _Hard_Stage2_5ClearTime;

		public int _Hard_Stage2_6Rank;
		public float _Hard_Stage2_6ClearTime;

		public int _Hard_Stage2_7Rank;
		public float _Hard_Stage2_7ClearTime;

		public int _Hard_Stage2_8Rank;
		public float _Hard_Stage2_8ClearTime;
		
		/// <summary>
		/// Hard_ pairs 17 to 24; 3_1 is overall 56+17 = 73rd.
		/// </summary>
		public int _Hard_Stage3_1Rank;
		public float _Hard_Stage3_1ClearTime;

		public int _Hard_Stage3_2Rank;
		public float _Hard_Stage3_2ClearTime;

		public int _Hard_Stage3_3Rank;
		public float _Hard_Stage3_3ClearTime;

		public int _Hard_Stage3_4Rank;
		public float _Hard_Stage3_4ClearTime;

		public int _Hard_Stage3_5Rank;
		public float _Hard_Stage3_5ClearTime;

		public int _Hard_Stage3_6Rank;
		public float _Hard_Stage3_6ClearTime;

		public int _Hard_Stage3_7Rank;
		public float _Hard_Stage3_7ClearTime;

		public int _Hard_Stage3_8Rank;
		public float _Hard_Stage3_8ClearTime;
		
		/// <summary>
		/// Hard_ pairs 25 to 32; 4_7 is (4-1)*8+7 = 31st in the block.
		/// </summary>
		public int _Hard_Stage4_1Rank;
		public float _Hard_Stage4_1ClearTime;

		public int _Hard_Stage4_2Rank;
		public float _Hard_Stage4_2ClearTime;

		public int _Hard_Stage4_3Rank;
		public float _Hard_Stage4_3ClearTime;

		public int _Hard_Stage4_4Rank;
		public float _Hard_Stage4_4ClearTime;

		public int _Hard_Stage4_5Rank;
		public float _Hard_Stage4_5ClearTime;

		public int _Hard_Stage4_6Rank;
		public float _Hard_Stage4_6ClearTime;

        public int _Hard_Stage4_7Rank;
        public float _Hard_Stage4_7ClearTime;

		public int _Hard_Stage4_8Rank;
		public float _Hard_Stage4_8ClearTime;

		
		/// <summary>
		/// Hard_ pairs 33 to 40, overall 89 to 96.
		/// </summary>
		public int _Hard_Stage5_1Rank;
		public float _Hard_Stage5_1ClearTime;

		public int _Hard_Stage5_2Rank;
		public float _Hard_Stage5_2ClearTime;

		public int _Hard_Stage5_3Rank;
		public float _Hard_Stage5_3ClearTime;

		public int _Hard_Stage5_4Rank;
		public float _Hard_Stage5_4ClearTime;

		public int _Hard_Stage5_5Rank;
		public float _Hard_Stage5_5ClearTime;

		public int _Hard_Stage5_6Rank;
		public float _Hard_Stage5_6ClearTime;

		public int _Hard_Stage5_7Rank;
		public float _Hard_Stage5_7ClearTime;

		public int _Hard_Stage5_8Rank;
		public float _Hard_Stage5_8ClearTime;

		
		/// <summary>
		/// Hard_ pairs 41 to 48; 6_8 is 48th in the block and 104th overall.
		/// </summary>
		public int _Hard_Stage6_1Rank;
		public float _Hard_Stage6_1ClearTime;

		public int _Hard_Stage6_2Rank;
		public float _Hard_Stage6_2ClearTime;

		public int _Hard_Stage6_3Rank;
		public float _Hard_Stage6_3ClearTime;

		public int _Hard_Stage6_4Rank;
		public float _Hard_Stage6_4ClearTime;

		public int _Hard_Stage6_5Rank;
		public float _Hard_Stage6_5ClearTime;

		public int _Hard_Stage6_6Rank;
		public float _Hard_Stage6_6ClearTime;

		public int _Hard_Stage6_7Rank;
		public float _Hard_Stage6_7ClearTime;

		public int _Hard_Stage6_8Rank;
		public float _Hard_Stage6_8ClearTime;

		
		/// <summary>
		/// Hard_ pairs 49 to 56; 7_8 ends the block as overall pair 112.
		/// </summary>
		public int _Hard_Stage7_1Rank;
		public float _Hard_Stage7_1ClearTime;

		public int _Hard_Stage7_2Rank;
		public float _Hard_Stage7_2ClearTime;

		public int _Hard_Stage7_3Rank;
		public float _Hard_Stage7_3ClearTime;

		public int _Hard_Stage7_4Rank;
		public float _Hard_Stage7_4ClearTime;

		public int _Hard_Stage7_5Rank;
		public float _Hard_Stage7_5ClearTime;

		public int _Hard_Stage7_6Rank;
		public float _Hard_Stage7_6ClearTime;

		public int _Hard_Stage7_7Rank;
		public float _Hard_Stage7_7ClearTime;

		public int _Hard_Stage7_8Rank;
		public float _Hard_Stage7_8ClearTime;

		
		/// <summary>
		/// The Hell_ block uses the same layout again. Its overall pair number is 112 + (X-1)*8+Y,
		/// so _Hell_Stage1_1 is the 113th pair.
		/// </summary>
		public int _Hell_Stage1_1Rank;
		public float _Hell_Stage1_1ClearTime;

		public int _Hell_Stage1_2Rank;
		public float _Hell_Stage1_2ClearTime;

		public int _Hell_Stage1_3Rank;
		public float _Hell_Stage1_3ClearTime;

		public int _Hell_Stage1_4Rank;
		public float _Hell_Stage1_4ClearTime;

		public int _Hell_Stage1_5Rank;
		public float _Hell_Stage1_5ClearTime;

		public int _Hell_Stage1_6Rank;
		public float _Hell_Stage1_6ClearTime;

		public int _Hell_Stage1_7Rank;
		public float _Hell_Stage1_7ClearTime;

		public int _Hell_Stage1_8Rank;
		public float _Hell_Stage1_8ClearTime;
		
		/// <summary>
		/// Hell_ pairs 9 to 16; 2_2 is overall 112+10 = 122nd.
		/// </summary>
		public int _Hell_Stage2_1Rank;
		public float _Hell_Stage2_1ClearTime;

		public int _Hell_Stage2_2Rank;
		public float _Hell_Stage2_2ClearTime;

		public int _Hell_Stage2_3Rank;
		public float _Hell_Stage2_3ClearTime;

		public int _Hell_Stage2_4Rank;
		public float _Hell_Stage2_4ClearTime;

		public int _Hell_Stage2_5Rank;
		public float _Hell_Stage2_5ClearTime;

		public int _Hell_Stage2_6Rank;
		public float _Hell_Stage2_6ClearTime;

		public int _Hell_Stage2_7Rank;
		public float _Hell_Stage2_7ClearTime;

		public int _Hell_Stage2_8Rank;
		public float _Hell_Stage2_8ClearTime;
		
		/// <summary>
		/// Hell_ pairs 17 to 24, overall 129 to 136.
		/// </summary>
		public int _Hell_Stage3_1Rank;
		public float _Hell_Stage3_1ClearTime;

		public int _Hell_Stage3_2Rank;
		public float _Hell_Stage3_2ClearTime;

		public int _Hell_Stage3_3Rank;
		public float _Hell_Stage3_3ClearTime;

		public int _Hell_Stage3_4Rank;
		public float _Hell_Stage3_4ClearTime;

		public int _Hell_Stage3_5Rank;
		public float _Hell_Stage3_5ClearTime;

		public int _Hell_Stage3_6Rank;
		public float _Hell_Stage3_6ClearTime;

		public int _Hell_Stage3_7Rank;
		public float _Hell_Stage3_7ClearTime;

		public int _Hell_Stage3_8Rank;
		public float _Hell_Stage3_8ClearTime;
		
		/// <summary>
		/// Hell_ pairs 25 to 32; 4_4 is (4-1)*8+4 = 28th in the block.
		/// </summary>
		public int _Hell_Stage4_1Rank;
		public float _Hell_Stage4_1ClearTime;

		public int _Hell_Stage4_2Rank;
		public float _Hell_Stage4_2ClearTime;

		public int _Hell_Stage4_3Rank;
		public float _Hell_Stage4_3ClearTime;

		public int _Hell_Stage4_4Rank;
		public float _Hell_Stage4_4ClearTime;

		public int _Hell_Stage4_5Rank;
		public float _Hell_Stage4_5ClearTime;

		public int _Hell_Stage4_6Rank;
		public float _Hell_Stage4_6ClearTime;

		public int _Hell_Stage4_7Rank;
		public float _Hell_Stage4_7ClearTime;

		public int _Hell_Stage4_8Rank;
		public float _Hell_Stage4_8ClearTime;
		
		/// <summary>
		/// Hell_ pairs 33 to 40, overall 145 to 152.
		/// </summary>
		public int _Hell_Stage5_1Rank;
		public float _Hell_Stage5_1ClearTime;

		public int _Hell_Stage5_2Rank;
		public float _Hell_Stage5_2ClearTime;

		public int _Hell_Stage5_3Rank;
		public float _Hell_Stage5_3ClearTime;

		public int _Hell_Stage5_4Rank;
		public float _Hell_Stage5_4ClearTime;

		public int _Hell_Stage5_5Rank;
		public float _Hell_Stage5_5ClearTime;

		public int _Hell_Stage5_6Rank;
		public float _Hell_Stage5_6ClearTime;

		public int _Hell_Stage5_7Rank;
		public float _Hell_Stage5_7ClearTime;

		public int _Hell_Stage5_8Rank;
		public float _Hell_Stage5_8ClearTime;
		
		/// <summary>
		/// Hell_ pairs 41 to 48; 6_6 is 46th in the block and 158th overall.
		/// </summary>
		public int _Hell_Stage6_1Rank;
		public float _Hell_Stage6_1ClearTime;

		public int _Hell_Stage6_2Rank;
		public float _Hell_Stage6_2ClearTime;

		public int _Hell_Stage6_3Rank;
		public float _Hell_Stage6_3ClearTime;

		public int _Hell_Stage6_4Rank;
		public float _Hell_Stage6_4ClearTime;

		public int _Hell_Stage6_5Rank;
		public float _Hell_Stage6_5ClearTime;

		public int _Hell_Stage6_6Rank;
		public float _Hell_Stage6_6ClearTime;

		public int _Hell_Stage6_7Rank;
		public float _Hell_Stage6_7ClearTime;

		public int _Hell_Stage6_8Rank;
		public float _Hell_Stage6_8ClearTime;
		
		/// <summary>
		/// Hell_ pairs 49 to 56; 7_8 is the 168th and last pair.
		/// </summary>
		public int _Hell_Stage7_1Rank;
		public float _Hell_Stage7_1ClearTime;

		public int _Hell_Stage7_2Rank;
		public float _Hell_Stage7_2ClearTime;

		public int _Hell_Stage7_3Rank;
		public float _Hell_Stage7_3ClearTime;

		public int _Hell_Stage7_4Rank;
		public float _Hell_Stage7_4ClearTime;

		public int _Hell_Stage7_5Rank;
		public float _Hell_Stage7_5ClearTime;

		public int _Hell_Stage7_6Rank;
		public float _Hell_Stage7_6ClearTime;

		public int _Hell_Stage7_7Rank;
		public float _Hell_Stage7_7ClearTime;

		public int _Hell_Stage7_8Rank;
		public float _Hell_Stage7_8ClearTime;
	}

	/// <summary>
	/// Single field holding the whole struct. Because it is a field, code such as
	/// Data._Entity._Hard_Stage2_1Rank = 3 writes straight into this object, which a property would
	/// not allow.
	/// </summary>
	public SaveRankDataEntity _Entity;
}
