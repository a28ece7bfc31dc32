/*
 * Drives the garage lift through the game's command runner and checks what it shows and saves.
 * Browsing with nextbike and backbike swaps the bike partway through the lift animation.
 * SelectBike either saves an unlocked bike or opens a buy or no-credits dialog, which BuyBike or
 * NotBuy then closes, and changeSkinInitial applies saved skins. Each test starts from
 * Play.Garage, a fresh install, so every PlayerPrefs key starts empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LiftTests
{
    static bikeChange Lift => Play.Get<bikeChange>("Lift");

    [Fact]
    public void NextShowsBike2WithPriceLockAndBuyAfterTwoSeconds()
    {
        // While the lift opens, both arrows are disabled and the pro bar is emptied, so a second
        // press cannot start another swap.
        Play.Garage("send Lift nextbike");
        Assert.Equal("LiftOpen", Play.Get<Animator>("Lift").state);
        Assert.False(Lift.next.enabled || Lift.back.enabled);
        Assert.Equal(0f, Lift.pro.fillAmount);
        // The swap lands on the 120th frame. After 119 frames bk1 still shows, and one more frame
        // brings bk2 with its price, lock, Buy texture and name as the lift starts closing.
        Play.Run("frames 119");
        Assert.True(Play.Active("bk1"));
        Play.Run("frames 1");
        Assert.Equal("$ 15000", Lift.BikePrice.text);
        Assert.True(Lift.lockx.enabled);
        Assert.Same(Lift.TextureBuy, Lift.SelectAndBuy.texture);
        Assert.Same(Lift.NewTexture2, Lift.Bike2Name.texture);
        Assert.True(Play.Active("bk2") && !Play.Active("bk1"));
        // A fresh install has no saved skin index, and that gives the "Paint" texture, as the last
        // test shows for index 0.
        Assert.Equal("Paint", Play.Get<Renderer>("bk2").material.mainTexture.name);
        Assert.Equal("LiftClose", Play.Get<Animator>("Lift").state);
        // The arrows come back 80 frames after the swap, with the bars refilled to bike 2's
        // values.
        Play.Run("frames 80");
        Assert.True(Lift.next.enabled && Lift.back.enabled);
        Assert.Equal(0.59f, Lift.pro.fillAmount, 4);
        Assert.Equal(0.25f, Lift.pro2.fillAmount, 4);
    }

    [Fact]
    public void NoArrowLeadsPastTheFirstOrLastBike()
    {
        Play.Garage("send Lift nextbike", "frames 200", "send Lift backbike", "frames 200");
        Assert.True(Lift.next.enabled);
        Assert.False(Lift.back.enabled);
        Assert.Equal(string.Empty, Lift.BikePrice.text);
        Assert.False(Lift.lockx.enabled);
        Assert.True(Play.Active("bk1"));
        // Going back from bike 2 reaches bike 1, which has no back arrow, price or lock. Five
        // presses from there reach bk5, where the next arrow turns off.
        for (int i = 0; i < 5; i++) Play.Run("send Lift nextbike", "frames 200");
        Assert.False(Lift.next.enabled);
        Assert.True(Lift.back.enabled);
        Assert.True(Play.Active("bk5"));
        Assert.Equal("$ 50000", Lift.BikePrice.text);
    }

    [Fact]
    public void SelectingLockedBikeWithoutCreditsShowsPriceAndSavesNothing()
    {
        // A fresh balance cannot cover the 15000 price, so the no-credits box opens and PlayerBike
        // keeps its default of 1.
        Play.Garage("send Lift nextbike", "frames 200", "send Lift SelectBike");
        Assert.True(Play.Active("MsgBoxNoCredits"));
        Assert.Equal("$15000", Lift.BikeAmountNoCredits.text);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerBike"));
        Assert.True(Play.Active("b1"));
    }

    [Fact]
    public void SelectingUnlockedBikeSavesItAndShowsItOnTheStandWithItsSkin()
    {
        Play.Garage("send Lift nextbike", "frames 200");
        // A bike2lock of 1 marks bike 2 as owned, so SelectBike saves it without any dialog.
        PlayerPrefs.SetInt("bike2lock", 1);
        Play.Run("send Lift SelectBike");
        Assert.False(Play.Active("MsgBoxNoCredits") || Play.Active("MsgBoxBuyBike"));
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerBike"));
        Assert.True(Play.Active("b2") && !Play.Active("b1"));
        Assert.Equal("Paint", Play.Get<Renderer>("b2").material.mainTexture.name);
    }

    [Fact]
    public void BuyingUnlocksDeductsAndCountsTheBalanceDown()
    {
        Play.Garage("send Lift nextbike", "frames 200");
        // 20000 covers the 15000 price, so the buy dialog opens; its text has no space after the
        // dollar sign, unlike the lift price.
        PlayerPrefs.SetFloat("PlayerPoints", 20000);
        Play.Run("send Lift SelectBike");
        Assert.True(Play.Active("MsgBoxBuyBike"));
        Assert.Equal("$15000", Lift.BikeAmount.text);
        Play.Run("send Lift BuyBike");
        Assert.Equal(1, PlayerPrefs.GetInt("bike2lock"));
        Assert.Equal(5000f, PlayerPrefs.GetFloat("PlayerPoints"));
        Assert.False(Play.Active("MsgBoxBuyBike"));
        Assert.False(Lift.lockx.enabled);
        Assert.Same(Lift.TextureSelect, Lift.SelectAndBuy.texture);
        Text shown = Play.Get<Text>("points");
        // The shown balance counts down by 299 per frame from 20000: 19701 right after buying,
        // then 19402, and it settles on the saved 5000 within 60 more frames.
        Assert.Equal("19701", shown.text);
        Play.Run("frames 1");
        Assert.Equal("19402", shown.text);
        Play.Run("frames 60");
        Assert.Equal("5000", shown.text);
    }

    [Fact]
    public void NotBuyOnlyClosesTheDialog()
    {
        Play.Garage("send Lift nextbike", "frames 200");
        PlayerPrefs.SetFloat("PlayerPoints", 20000);
        Play.Run("send Lift SelectBike", "send Lift NotBuy");
        Assert.False(Play.Active("MsgBoxBuyBike"));
        Assert.Equal(0, PlayerPrefs.GetInt("bike2lock"));
        Assert.Equal(20000f, PlayerPrefs.GetFloat("PlayerPoints"));
    }

    [Fact]
    public void SavedSkinsLoadOntoLiftAndStandAndMissingOnesLeaveNoTexture()
    {
        Play.Garage();
        // Skin index 4 leaves both renderers without a texture, while index 0 gives "Paint". The
        // lift and the stand each reload only when sent changeSkinInitial.
        PlayerPrefs.SetInt("bike1mat", 4);
        Play.Run("send Lift changeSkinInitial", "send rotatingstand changeSkinInitial");
        Assert.Null(Play.Get<Renderer>("bk1").material.mainTexture);
        Assert.Null(Play.Get<Renderer>("b1").material.mainTexture);
        PlayerPrefs.SetInt("bike1mat", 0);
        Play.Run("send Lift changeSkinInitial", "send rotatingstand changeSkinInitial");
        Assert.Equal("Paint", Play.Get<Renderer>("bk1").material.mainTexture.name);
        Assert.Equal("Paint", Play.Get<Renderer>("b1").material.mainTexture.name);
    }
}
