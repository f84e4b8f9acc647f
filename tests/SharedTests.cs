/*
 * Checks the Singleton base on a bare component: Instance puts it on a GameObject named
 * -SingletonManager that survives a scene load, and ExecuteAfterCoroutine runs its callback only
 * once the given coroutine ends.
 */
using System.Collections;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SharedTests
{
	public class Holder : Singleton<Holder> { }

	IEnumerator Wait(float seconds)
	{
		yield return new WaitForSeconds(seconds);
	}

	[Fact]
	public void SingletonMadeOnKeptManagerAndActionRunsAfterCoroutine()
	{
		Host.Reset();
		Holder holder = Singleton<Holder>.Instance;
		Assert.Same(holder, GameObject.Find("-SingletonManager").GetComponent<Holder>());
		bool ran = false;
		holder.ExecuteAfterCoroutine(Wait(1), () => ran = true);
		// Wait(1) ends between 0.9 and 1.1 s of Host time.
		Host.Run(0.9f);
		Assert.False(ran);
		Host.Run(0.2f);
		Assert.True(ran);

		// An empty scene is registered and loaded; one step applies the load, after which the same
		// component is still found.
		Host.scenes["Empty"] = () => { };
		Application.LoadLevel("Empty");
		Host.Step(0.02f);
		Assert.Same(holder, GameObject.Find("-SingletonManager").GetComponent<Holder>());
	}
}
