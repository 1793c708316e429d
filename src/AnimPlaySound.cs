/*
 * Each public method spawns one fixed MusicDef sound through Pools.SpawnSound, so animation events
 * or other callers can trigger a sound by method name.
 */
using UnityEngine;

public class AnimPlaySound : MonoBehaviour
{
	public void Play_ui_kaixiang()
	{
		obneto.game.Pools.SpawnSound (obneto.game.MusicDef.music_ui_openbox);
	}

	public void Play_ui_kaixiang_more()
	{
		obneto.game.Pools.SpawnSound (obneto.game.MusicDef.music_ui_boxview);
	}

	public void Play_ui_shengji()
	{
		obneto.game.Pools.SpawnSound (obneto.game.MusicDef.music_ui_levelup);
	}
	
}
