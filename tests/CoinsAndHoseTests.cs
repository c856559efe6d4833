/*
 * Checks the coin balance kept in PlayerPrefs and the water hose's hit messages, using a test-only
 * behaviour added to the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CoinsAndHoseTests : GameTest
{
    [Fact]
    public void AddCoinsAndReduceCoinsKeepOneBalance()
    {
        List<int> told = new List<int>();
        AdsManager.CoinsAdded listener = told.Add;
        AdsManager.CoinsAddedEvent += listener;
        try
        {
            Send("AdsManager AddCoins 300 true", "AdsManager AddCoins 50", "AdsManager AddCoins -100 true");
            Assert.False(AdsManager.ReduceCoins(500));
            Assert.True(AdsManager.ReduceCoins(200));

            Assert.Equal(50, Coins);
            // Each change reports the new balance: 300, then 350, then 250 after the -100, then 50
            // after 200 is taken. The refused 500 reports nothing.
            Assert.Equal(new[] { 300, 350, 250, 50 }, told);
            // Only the 300 passed with true shows a toast, and the -100 with true shows none.
            Assert.Equal(1, Count("Toast: "));
            Assert.Contains("Toast: 300 Coins added successfully", Log);
        }
        finally
        {
            AdsManager.CoinsAddedEvent -= listener;
        }
    }

    private class Fire : MonoBehaviour
    {
        public int extinguished;

        void Extinguish()
        {
            extinguished++;
        }
    }

    [Fact]
    public void HoseHitsExtinguishTheObjectAndItsChildren()
    {
        Fire fire = new GameObject("Fire").AddComponent<Fire>();
        Fire flame = new GameObject("Flame").AddComponent<Fire>();
        flame.transform.parent = fire.transform;

        // The parent link makes Flame a child of Fire, so each of the 20 hit events reaches both.
        Send("WaterHose Hit Fire 20", "WaterHose Hit Menu 3");

        Assert.Equal(20, fire.extinguished);
        Assert.Equal(20, flame.extinguished);
        Assert.DoesNotContain("no receiver", Log);
    }
}
