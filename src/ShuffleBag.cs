/*
 * Hands out items in random order without repeats until every slot has been used, then starts a
 * new round. Items can appear more than once through Add's quantity. getNext treats the list below
 * the cursor as the unused pool: it swaps a random pick up to the cursor and moves the cursor
 * down. Any change to the contents resets the cursor and starts a fresh round.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShuffleBag<T> {
	private List<T> types;
	private int cursorMax;
	private int cursorCurrent;

	public ShuffleBag(int _size = 20){
		types = new List<T>(_size);
	}

	public ShuffleBag(T[] _array){
		types = new List<T>(_array);
		shuffleAll();
	}
	
	public void shuffleAll(){
		T[] shuffled = ArrayTools.shuffleArray<T>(types.ToArray());
		types = new List<T>(shuffled);
		ResetCursor();
	}
	
	public bool Contains(T _object){
		
		return types.Contains(_object);
	}
	
	public void remove(T _object){
		if(Contains(_object)){
			types.Remove(_object);
			ResetCursor();
		}
	}
	
	public void Add(T _object, int _quantity){
		for(int i = 0; i < _quantity; i++)
			types.Add(_object);
		
		ResetCursor();
	}
	
	/// <summary>
	/// shuffleAll replaces types with a new list, so the caller's list is not the one kept
	/// afterward.
	/// </summary>
	public void setData(List<T> _data){
		types = _data;
		shuffleAll();
		ResetCursor();
	}
	
	private void ResetCursor(){
		cursorMax = types.Count - 1;
		cursorCurrent = cursorMax;
	}
	
	/// <summary>
	/// Returns the live internal list, not a copy.
	/// </summary>
	public List<T> getData(){
		return types;
	}
	
	/// <summary>
	/// Random.Range with ints excludes its maximum, so the pick comes from below the cursor. With
	/// three items: the cursor starts at 2, then moves to 1, then 0, and the next call returns
	/// types[0] and resets. The bag must not be empty, because types[0] is read.
	/// </summary>
	public T getNext(){
		if(cursorCurrent < 1){
			ResetCursor();
			return types[0];
		}
		
		int random = Random.Range(0, cursorCurrent);
		
		T temp = types[random];
		
		types[random] = types[cursorCurrent];
		types[cursorCurrent] = temp;
		
		cursorCurrent--;
		
		return temp;
	}
	
}
