using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ValvorioDialogUI : MonoBehaviour
{
	public event Action positiveEvent;
	public event Action negativeEvent;
	public static ValvorioDialogUI create() { return null; }
	public void setTitle( string _text ) { }
	public void setDescription( string _text ) { }
	public void setPositiveLabel( string _text ) { }
	public void setNegativeLabel( string _text ) { }
	public void destroy() { }
}
