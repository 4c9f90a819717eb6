/*
 * Records a puzzle stage by spreading its results into the numbered history slots. The stage play
 * record carries only the three achievement flags, while the common history record carries the
 * full set of counters, times and puzzle values.
 */
using UnityEngine;
using System;

namespace Cross.WebService
{
	public class StagePlayStatusPuzzle : StagePlayStatus
	{
		public void Finish(Service.StageResultType resultType, int? score, int? achievement, int? usableMove, int? usedMove, int? retry, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Places score, achievement, usableMove, usedMove and retry in the int03 to int07
			// positions and leaves the rest null. The call dispatches to the override below.
			Finish(resultType, null, null, score, achievement, usableMove, usedMove, retry,
				null, null, null, null, null, null, null, null, null, null,
				null, null, null, null, null, null, null, null, null, null,
				null, null, null, success, failure, @finally);
		}

		public override void Finish(Service.StageResultType resultType, string string02, string string03, int? score, int? achievement, int? usableMove, int? usedMove, int? retry, int? int08,
			int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20,
			int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Achievement becomes three one-hot flags, so 2 gives 0, 1, 0. Null, or any value
			// outside 1 to 3, gives all zeros.
			int achievement01 = (achievement == 1) ? 1 : 0;
			int achievement02 = (achievement == 2) ? 1 : 0;
			int achievement03 = (achievement == 3) ? 1 : 0;

			int success_ = 0;
			int failure_ = 0;
			int interruption_ = 0;
			int playTime = (int)this.time;
			int successTime = 0;
			int failureTime = 0;
			int interruptionTime = 0;

			// Only the matching counter and time are set: Failure after 45.7 seconds gives
			// failure_ 1, playTime 45 and failureTime 45. None leaves all three counters and times
			// at 0.
			switch (resultType)
			{
			case Service.StageResultType.Success:
				success_ = 1;
				successTime = playTime;
				break;
				
			case Service.StageResultType.Failure:
				failure_ = 1;
				failureTime = playTime;
				break;
				
			case Service.StageResultType.Interruption:
				interruption_ = 1;
				interruptionTime = playTime;
				break;
			}

			// Slots int03 to int16 are rebuilt as the three counters, playTime, the three times,
			// score, the three achievement flags, retry, usableMove and usedMove. The caller's
			// int08 to int16 are not passed on, while int17 to int30 pass through.
			base.Finish(resultType, string02, string03, success_, failure_, interruption_, playTime, successTime, failureTime, interruptionTime, score, achievement01, achievement02, achievement03, retry, usableMove, usedMove, int17, int18, int19, int20, int21, int22,
			            int23, int24, int25, int26, int27, int28, int29, int30, success, failure, @finally);
		}

		protected override void FinishExecute(Service.StageResultType resultType, string string02, string string03, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08,
			int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20,
			int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Here int11 to int13 are the achievement flags set above, sent as the play record's
			// first three extra values. Callbacks are null, so the caller's callbacks follow only
			// the common history request.
			AddStageHistoryPlay(resultType, int11, int12, int13, null, null, null, null, null);
		}
	}
}
