/*
 * Plays sound effects through a pool of AudioSources that grows when needed. Start puts the
 * inspector source in the pool as its first entry, publishes this instance in the static
 * musiceManger, and copies the six inspector clips into static fields. Other code can then pass
 * those clips to the static PlayMusice without a reference to this object. PlayMusice relies on
 * musiceManger, so Start must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusiceManger : MonoBehaviour
{
	//音效列表
#region
	public AudioClip guoDongXiao;
	public AudioClip guoDongLuo;
	public AudioClip selectGuoDong;
	public AudioClip guoDongSettlement;
	public AudioClip guoDongBing;
	public AudioClip guoDongSuo;
	public static AudioClip boxXiao;
	public static AudioClip boxLuo;
	public static AudioClip boxSelect;
	public static AudioClip boxSettlement;
	public static AudioClip boxBing;
	public static AudioClip boxSuo;
	
	public AudioSource audioObject;
	public static MusiceManger musiceManger;
	
	private List<AudioSource> audioObjects=new List<AudioSource>();
#endregion
	//Init
#region
	void Start ()
	{
		audioObjects.Add(audioObject);
		
		musiceManger=this;
		
		boxXiao=guoDongXiao;
		boxLuo=guoDongLuo;
		boxSelect=selectGuoDong;
		boxSettlement=guoDongSettlement;
		boxBing=guoDongBing;
		boxSuo=guoDongSuo;
	}
#endregion
	//播放音效的方法
#region
	public static void PlayMusice(AudioClip audioName)
	{
		musiceManger.ToPlayMusice(audioName);
	}
	public void ToPlayMusice(AudioClip name)
	{
		ToPlayMusice(name, false);
	}

	/// <summary>
	/// Walks the pool in order and uses the first source that is either idle, which gets the new
	/// clip, or already playing this clip, which restarts it. guoDongLuo is the exception: if it is
	/// already playing, it is left alone and not doubled.
	/// </summary>
	public void ToPlayMusice(AudioClip audioName, bool loop)
	{
		// Playing guoDongXiao first stops every source still holding the selectGuoDong clip.
		if (audioName == guoDongXiao)
		{
			for (int i = 0; i < audioObjects.Count; i++)
			{
				if (audioObjects[i].clip == selectGuoDong)
				{
					audioObjects[i].Stop();
				}
			}
		}
		for (int i = 0; i < audioObjects.Count; i++)
		{
			if (!audioObjects[i].isPlaying)
			{
				audioObjects[i].clip=audioName;
				audioObjects[i].Play();
				audioObjects[i].loop=loop;
				return;
			}else{
				if(audioObjects[i].clip==audioName){
					if(audioName==guoDongLuo){
						return;
					}
					audioObjects[i].Stop();
					audioObjects[i].Play();
					return;
				}
			}
		}
		// Runs only when every source is busy with other clips. It clones the template as a child
		// of this object and keeps the clone in the pool for reuse.
		AudioSource audio = Instantiate(audioObject , Vector3.zero , Quaternion.identity) as AudioSource;
		audio.transform.parent = transform;
		audioObjects.Add(audio);
		audio.clip = audioName;
		audio.loop=loop;
		audio.Play();
	}

#endregion
}
