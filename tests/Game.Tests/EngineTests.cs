using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Engine behaviour the game's classes rest on that the job tests do not reach.
public class EngineTests
{
	public EngineTests()
	{
		StandIn.Reset();
	}

	/// <summary>
	/// The constraint makes == resolve to UnityEngine.Object's operator, which is what lets a
	/// destroyed object equal null.
	/// </summary>
	static bool IsNull<T>(T o) where T : UnityEngine.Object
	{
		return o == null;
	}

	[Fact]
	public void CloneCopiesTheHierarchyAndPointsInnerReferencesAtTheClone()
	{
		ItemInfo info = UIElement.Create<ItemInfo>();
		UIButton button = UIElement.Create<UIButton>();
		info.AddElement(button);
		info.uiButton = button;
		info.itemName = "fins";
		ItemInfo copy = (ItemInfo)info.Clone();
		Assert.Equal("fins", copy.itemName);
		Assert.Equal(info.name, copy.name);
		Assert.Same(copy.transform, copy.uiButton.transform.parent);
		Assert.Same(button.meshFilter.sharedMesh, copy.uiButton.meshFilter.sharedMesh);
		Assert.NotEqual(button.GetInstanceID(), copy.uiButton.GetInstanceID());
	}

	[Fact]
	public void DestroyedObjectsEqualNullAfterTheFrameAndSharedTimerObjectIsRemade()
	{
		ClockTimer t = Timer.Create<ClockTimer>();
		GameObject shared = t.gameObject;
		StandIn.Step(0.02f);
		Object.Destroy(shared);
		// The destroy is only carried out at the next Step, so the timer still compares non-null
		// here.
		Assert.False(IsNull(t));
		StandIn.Step(0.02f);
		Assert.True(IsNull(t) && t == null);
		Assert.NotSame(shared, Timer.Create<ClockTimer>().gameObject);
	}

	[Fact]
	public void MaterialCopiesAreSharedPerOriginalAndLeaveTheOriginalAlone()
	{
		new GameObject("materials").AddComponent<MaterialManager>();
		Material m = new Material();
		UIView a = UIElement.Create<UIView>(), b = UIElement.Create<UIView>();
		a.AddElement(b);
		a.meshRenderer.sharedMaterial = m;
		b.meshRenderer.sharedMaterial = m;
		List<MaterialManager.Pair> pairs = MaterialManager.current.GetMaterials(a.gameObject, null);
		Assert.Single(pairs);
		Assert.Same(pairs[0].material, b.meshRenderer.sharedMaterial);
		pairs[0].material.color = Color.black;
		Assert.Equal(1f, m.color.r);
	}
}
