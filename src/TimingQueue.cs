/*
 * Runs a sequence of actions and delays, in order, on one Timer. Consecutive actions run one after
 * another within the same call. A delay arms the timer with processNextItem as its listener, so
 * the rest of the sequence continues when the delay expires. A null entry from addStop halts
 * processing, and calling start again continues with the item after it. When the queue runs out,
 * the timer and the queue are reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimingQueue{
	class QueueItem{
		public class Delay : QueueItem{
			public float delayLength;
			public Delay(float _delayLength){
				delayLength = _delayLength;
			}
		}
		
		public class Action : QueueItem{
			public System.Action action;
			public Action(System.Action _action){
				action = _action;
			}
		}
	}
	
	Timer timer;

	Queue<QueueItem> queue;
	
	public TimingQueue(){
		timer = Timer.create();
		queue = new Queue<QueueItem>();
	}
	
	public void start(){
		processNextItem();
	}


	public void setGlobalPauseability(bool _allowGlobalPause){
		timer.globallyPauseable = _allowGlobalPause;
	}
	
	public bool isWaiting(){
		return timer.running;
	}
	
	/// <summary>
	/// If a delay is pending, this fires processNextItem right away. Otherwise it does nothing.
	/// </summary>
	public void skipToNextImmediate(){
		timer.forceImmediateFinish();
	}
	
	/// <summary>
	/// Clears the timer's listener so a pending delay never continues. The queued items stay for a
	/// later start.
	/// </summary>
	public void stop(){
		timer.resetClear();
	}
	
	public void resetClear(){
		timer.resetClear();
		queue.Clear();
	}
	
	public void addAction(System.Action _action){
		QueueItem.Action action = new QueueItem.Action(_action);
		queue.Enqueue(action);
	}
	
	public void addDelay(float _delayLength){
		QueueItem.Delay delay = new QueueItem.Delay(_delayLength);
		queue.Enqueue (delay);
	}
	
	public void addStop(){
		queue.Enqueue(null);
	}
	
	private void processNextItem(){
		if(queue.Count <= 0){
			resetClear();
			return;
		}
		QueueItem item = queue.Dequeue();
		if(item == null)
			//stoplogic if in queue
			return;
		
		if(item is QueueItem.Delay){
			float t = ((QueueItem.Delay)item).delayLength;
			// This runs inside the timer's expiry callback, so setTimer lands in the same frame
			// and Timer keeps this new listener instead of clearing it.
			timer.setTimer( t, processNextItem); 
		} else if(item is QueueItem.Action){
			System.Action a = ((QueueItem.Action)item).action;
			a();
			processNextItem();
		}
		
	}
}
