using UnityEngine;

/// <summary>
/// Background music and the button sound.
/// </summary>
public class GameSoundMgr : MonoSingleton<GameSoundMgr>
{
	public AudioSource bgSound;

	public AudioSource btnSound;

	private void Awake()
	{
		base.Awake();
		bgSound = base.gameObject.AddComponent<AudioSource>();
		bgSound.loop = true;
		btnSound = base.gameObject.AddComponent<AudioSource>();
	}

	public void PlayBGSound()
	{
		bgSound.Play();
	}

	public void StopBGSound()
	{
		bgSound.Stop();
	}

	public void PlayBtnSound()
	{
		btnSound.Play();
	}
}
