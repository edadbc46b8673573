/*
 * Leaves the lobby for the BuildUp scene and checks that only the special offer's CounterRegen
 * remains there a second later.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TypeRulesTests
{
    [Fact]
    public void SpecialOfferTimerOutlivesSceneLoadsAndLobbyTimersDoNot()
    {
        TestGame.Start();
        TestGame.ClosePopups();
        TestGame.Tap("BuildUpButton");
        TestGame.WaitForScene("02 BuildUp");
        EngineHost.Wait(1);
        CounterRegen[] counters = Object.FindObjectsOfType<CounterRegen>();
        Assert.Equal("CounterRegen SpecialOfferCounterTime", Assert.Single(counters).name);
    }
}
