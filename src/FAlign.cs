/*
 * Alignment choices: the four edges plus the center.
 */
using UnityEngine;

public enum FAlign { LEFT, RIGHT, TOP, BOTTOM, CENTER }
