/*
 * Empty boot timing hooks; the Conditional attribute drops every call to them unless
 * MEASURE_BOOTUP_TIMES is defined.
 */
using UnityEngine;

public static class BootupTimer {

	[System.Diagnostics.ConditionalAttribute("MEASURE_BOOTUP_TIMES")]
	public static void start() {}

	[System.Diagnostics.ConditionalAttribute("MEASURE_BOOTUP_TIMES")]
	public static void measureTimeAt(string _measuringPointName) {}

	[System.Diagnostics.ConditionalAttribute("MEASURE_BOOTUP_TIMES")]
	public static void end() {}
}
