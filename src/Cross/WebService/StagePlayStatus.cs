/*
 * Times one stage play on a Unity component and reports its outcome through Service. Play stores
 * the stage, resets the clock and flags, and hooks Timer into the update delegate that Update runs
 * every frame; Pause and Resume unhook and rehook it. Finish, for a subclass's outcome, and
 * Interruption, fired when the component is disabled or destroyed or the application quits, both
 * end the play. So only the first of them after each Play sends anything.
 */
using UnityEngine;
using System;

namespace Cross.WebService
{
	public abstract class StagePlayStatus : MonoBehaviour
	{
		protected int stageId;
		protected int stageVer;
		protected float time;
		/// <summary>
		/// Holds Timer while the clock runs. When it is null or lacks Timer, the clock is paused or
		/// stopped.
		/// </summary>
		protected Action update;
		protected bool interruption;
		/// <summary>
		/// True between Play and the first Finish or Interruption. It gates both, so each play is
		/// reported once.
		/// </summary>
		protected bool play;
		
		public virtual void Play(int stageId, int stageVer)
		{
			this.stageId = stageId;
			this.stageVer = stageVer;

			time = 0.0f;
			interruption = false;

			// Removing before adding keeps Timer subscribed only once, so a second Play does not
			// make time run at double speed.
			update -= Timer;
			update += Timer;
			play = true;
		}
		
		void Update()
		{
			if (update != null) { update(); }
		}
		
		void Timer()
		{
			// Accumulates seconds. Senders cast the total to int, truncating, so 12.9 seconds is
			// reported as 12.
			time += Time.deltaTime;
		}

		public void Pause()
		{
			update -= Timer;
		}
		
		public void Resume()
		{
			// Remove-then-add means repeated Resume calls do not stack Timer.
			update -= Timer;
			update += Timer;
		}
		
		protected abstract void FinishExecute(
			Service.StageResultType resultType, string string02, string string03, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08,
			int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20,
			int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30,
			Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally);
		
		protected virtual void AddStageHistoryPlay(Service.StageResultType resultType,
			int? int01, int? int02, int? int03, int? int04, int? int05, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Fills in the stage, the version and the truncated play time from this play.
			Service.AddStageHistoryPlay(stageId, stageVer, (int)time, resultType, int01, int02, int03, int04, int05, success, failure, @finally);
		}
		
		protected virtual void InsertCommonHistory(string string02, string string03, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08, int? int09,
			int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20,
			int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Records history type 1, with Utility.GenerateId as string01 and this play's stageId
			// and stageVer in int01 and int02. That is why callers supply only string02 onward and
			// int03 onward.
			Service.InsertCommonHistory(1, Utility.GenerateId, string02, string03, stageId, stageVer, int03, int04, int05, int06, int07, int08, int09, int10,
				int11, int12, int13, int14, int15, int16, int17, int18, int19, int20,
			    int21, int22, int23, int24, int25, int26, int27, int28, int29, int30, success, failure, @finally);
		}

		public virtual void Finish(Service.StageResultType resultType, string string02, string string03, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08,
			int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20,
			int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			if (!play) { return; }
			play = false;
			// Clearing update stops the clock, so the time sent below is fixed.
			update = null;
			
			// The subclass's record is sent before the common history record, and both receive the
			// callbacks given here.
			FinishExecute(resultType, string02, string03, int03, int04, int05, int06, int07, int08, int09, int10, int11, int12, int13, int14, int15, int16, int17, int18, int19, int20,
			              int21, int22, int23, int24, int25, int26, int27, int28, int29, int30, success, failure, @finally);

			InsertCommonHistory(string02, string03, int03, int04, int05, int06, int07, int08, int09, int10, int11, int12, int13, int14, int15, int16, int17, int18, int19, int20,
			                    int21, int22, int23, int24, int25, int26, int27, int28, int29, int30, success, failure, @finally);
		}

		public virtual void Interruption()
		{
			if (!play) { return; }
			play = false;
			// play is cleared before this check, so an interrupted play can no longer be finished.
			if (interruption) { return; }
			interruption = true;

			// Sent without callbacks and with zero in all five extra slots.
			Service.AddStageHistoryPlay(stageId, stageVer, (int)time, Service.StageResultType.Interruption, 0, 0, 0, 0, 0, null, null, null);
		}
		
		void OnDestroy()
		{
			Interruption();
		}
		
		void OnDisable()
		{
			// Disabling the component ends the play as an interruption, even if it is enabled
			// again later.
			Interruption();
		}
		
		void OnApplicationQuit()
		{
			Interruption();
		}
	}
}
