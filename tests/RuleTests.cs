using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void SetCoinAddsItsArgumentToTheSavedCoins()
    {
        PlayerPrefs.DeleteAll();
        GameSharedPref.SetCoin(500);
        GameSharedPref.SetCoin(-150);
        Assert.Equal(350, GameSharedPref.GetCoin());
    }
}
