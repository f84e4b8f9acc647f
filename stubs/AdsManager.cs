// Stand-in for the ad service: it shows no ad and notes each call on the console. A rewarded video
// counts as watched at once and raises the callback with the reward it was given.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;
	public event Action<int, string> OnRewardedVideoCallBack;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Note(string call) { print("AdsManager " + call); }
	public void ShowBanner() { Note("ShowBanner"); }
	public void HideBanner() { Note("HideBanner"); }
	public void OnGameFail() { Note("OnGameFail"); }
	public void OnGameComplete() { Note("OnGameComplete"); }
	public void OnGamePause() { Note("OnGamePause"); }
	public void OnMainMenuButton() { Note("OnMainMenuButton"); }
	public void OnReplayButton() { Note("OnReplayButton"); }
	public void OnSettings() { Note("OnSettings"); }
	public void OnExit() { Note("OnExit"); }

	public void ShowRewardedVideo(int valueOfReward, string rewardType)
	{
		Note("ShowRewardedVideo " + valueOfReward + " " + rewardType);
		if (OnRewardedVideoCallBack != null) OnRewardedVideoCallBack(valueOfReward, rewardType);
	}
}
