using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleToHeight : MonoBehaviour
{
	public Camera targetCamera;
	public void scale() { }
}
