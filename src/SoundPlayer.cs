/*
 * Maps short sound names to audio files under Resources/Sound and plays them on one lazily created
 * AudioSource. Clips load on their first play and stay cached in the name table. Reached through
 * Singleton, so one table and one source are shared by all callers.
 */
using UnityEngine;
using System.Collections.Generic;


public class SoundPlayer
{
	// 音データを格納するクラス
	private class AudioClipInfo
	{
		// 音データのリソース名
		public string resourceName;
		// 音データの名前
		public string name;
		// 音データの実体
		public AudioClip clip;
		
		// コンストラクタ
		// @param resourceName 音データのリソース名
		// @param name 音データの名前
		public AudioClipInfo( string resourceName,  string name )
		{
			// The "Sound/" prefix means a resource name such as "blip1" is loaded from
			// "Sound/blip1" under a Resources folder.
			this.resourceName = "Sound/" + resourceName;
			this.name = name;
		}
	}
	
	// アタッチ先のゲームオブジェクト
	private GameObject soundPlayerObj;
	// 音を鳴らすデバイス
	private AudioSource audioSource;
	// 格納している音データの集合
	private Dictionary<string, AudioClipInfo> audioClips = new Dictionary<string, AudioClipInfo> ();
	
	// コンストラクタ
	public SoundPlayer()
	{	
		//Sound_name_Clip_name
		//SE
		audioClips.Add("turnSound", 		new AudioClipInfo("ClickSnapSingle", 		"turnSound"));
		// Keys are the names callers pass to playSE, and Dictionary.Add throws on a repeated key,
		// so each new name must be unique; several names may share one file, as goodThing and
		// correctSound both use decision5.
		audioClips.Add("revertSound", 		new AudioClipInfo("bootsWalk_06", 		"revertSound"));
		audioClips.Add("walkSound", 		new AudioClipInfo("bootsWalk_03", 		"walkSound"));
		audioClips.Add("upSound", 			new AudioClipInfo("bootsWalk_01", 			"upSound"));
		audioClips.Add("walkNextRoom", 		new AudioClipInfo("bootsWalk_11_2", 		"walkNextRoom"));
		audioClips.Add("commonBtn", 		new AudioClipInfo("fClick_01", 			"commonBtn"));
		audioClips.Add("goodThing", 		new AudioClipInfo("decision5", 			"goodThing"));
		audioClips.Add("touchBtn", 		new AudioClipInfo("s_clickBtn01", 		"touchBtn"));
		audioClips.Add("wrongSound", 		new AudioClipInfo("blip1", 				"wrongSound"));
		audioClips.Add("correctSound", 	new AudioClipInfo("decision5", 			"correctSound"));
		audioClips.Add("getParts", 		new AudioClipInfo("button16", 				"getParts"));
		audioClips.Add("getMainParts", 	new AudioClipInfo("decision4", 			"getMainParts"));
		audioClips.Add("setParts", 		new AudioClipInfo("button58", 				"setParts"));
		audioClips.Add("updateLargeIcon", 			new AudioClipInfo("s_updateModal01", 			"updateLargeIcon"));
		audioClips.Add("closeLargeIcon", 				new AudioClipInfo("s_closeModal01", 			"closeLargeIcon"));
		audioClips.Add("touchIcon", 								new AudioClipInfo("s_partsIconTouch01", 		"touchIcon"));

		audioClips.Add("DoorDontOpen", 	new AudioClipInfo("dontOpen2", 			"DoorDontOpen"));
		audioClips.Add("keySetUnlockOpen", 				new AudioClipInfo("keySetUnlockOpen", 			"keySetUnlockOpen"));
		audioClips.Add("clearStage", 				new AudioClipInfo("clearStage", 				"clearStage"));
		audioClips.Add("touchBell", 					new AudioClipInfo("tableware01", 		"touchBell"));
		audioClips.Add("DrawerOpen", 		new AudioClipInfo("drawer-open1", 			"DrawerOpen"));
		audioClips.Add("DontOpen", 					new AudioClipInfo("dontOpen1_04", 			"DontOpen"));
		audioClips.Add("PotTouch", 			new AudioClipInfo("saucerCaffeePlace2", 			"PotTouch"));
		audioClips.Add("PotMove", 			new AudioClipInfo("cup-put1", 			"PotMove"));
		audioClips.Add("ButtonSlide", 		new AudioClipInfo("brooming2_04", 			"ButtonSlide"));
		audioClips.Add("ButtonPush", 				new AudioClipInfo("cursor4_01", 			"ButtonPush"));
		audioClips.Add("ColoringErase", 	new AudioClipInfo("rub01_02", 							"ColoringErase"));
		audioClips.Add("ColoringDraw",					new AudioClipInfo("rub04_01", 			"ColoringDraw"));
		audioClips.Add("DialRotate", 		new AudioClipInfo("se_maoudamashii_se_sound04", 	"DialRotate"));
		audioClips.Add("DoorOpen", 			new AudioClipInfo("locker-open1", 							"DoorOpen"));
		audioClips.Add("EscDoorUnLock", 	new AudioClipInfo("doorUnlock_01", 							"EscDoorUnLock"));
		audioClips.Add("EscDoorOpen", 		new AudioClipInfo("door-open1_01", 			"EscDoorOpen"));
		
		//BGM
		audioClips.Add("bgm001", 						new AudioClipInfo("Encounter_loop", 				"bgm001"));

	}
	
	// SEを再生する
	// @param seName 鳴らしたいSEの名前
	public bool playSE( string seName )
	{
		// An unknown name returns false before anything is loaded or created.
		if( false == audioClips.ContainsKey( seName ) )
			return false;
		
		// The clip is loaded on the first request for this name and kept in the entry, so later
		// plays skip Resources.Load.
		AudioClipInfo info = audioClips[ seName ];
		
		// まだ音データをロードしていない場合
		if( info.clip == null )
			info.clip = (AudioClip)Resources.Load( info.resourceName );
		
		// 再生用オブジェクトがなかったら作成
		if( null == soundPlayerObj )
		{
			// The null test uses Unity's object equality, so once a scene load has destroyed this
			// object, a fresh one with a new AudioSource is created on the next play.
			soundPlayerObj = new GameObject ("SoundPlayer");
			audioSource = soundPlayerObj.AddComponent<AudioSource> ();
		}
		
		// PlayOneShot lets sounds overlap on the single source instead of cutting each other off.
		audioSource.PlayOneShot (info.clip);
		
		return true;
	}

	public bool stopSE()
	{
		
		// Before the first playSE there is no source and nothing happens; otherwise every sound on
		// the source stops, and true is returned either way.
		if( null != audioSource )
			audioSource.Stop ();
		
		return true;
	}
}
