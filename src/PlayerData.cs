/*
 * Serializable save record that GameVar.Save fills and GameVar.Awake reads back with
 * BinaryFormatter; its achievements array holds nine flags, one for each GameVar achievement.
 */
using System;

[Serializable]
internal class PlayerData
{
	public bool ac_testdrive;

	public bool ac_15s;

	public bool ac_30s;

	public bool ac_60s;

	public bool ac_unstoppable;

	public bool ac_onfire;

	public bool ac_flymode;

	public bool ac_fearless;

	public bool ac_addicted;

	public bool firstTimeCleanExec;

	public bool NO_ADS;

	public float r_min;

	public float r_secs;

	public float r_mili;

	public int replayCont;

	public bool[] achievements = new bool[9];

	public bool SndActive = true;

	public bool MusicActive = true;
}
