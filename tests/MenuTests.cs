using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void M9_CoinsLabelShowsEconomy()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("economy", 1500);
        Text label = null;
        Host.AddScene("Coins", () =>
        {
            GameObject coins = new GameObject("Coins");
            label = coins.AddComponent<Text>();
            coins.AddComponent<economy_set>().txt = label;
        });
        Host.Load("Coins");
        Host.Frame(0.1f);
        Assert.Equal("1500 $", label.text);
    }
}
