/*
 * Checks the Phom card helpers in PhomUtils: shuffling, arranging a hand into runs and sets,
 * placing card objects, and the set and run tests. Hand turns text such as "9s 10h Ac" into cards,
 * and Show turns cards back into the same text, so every expected value is written in that
 * notation. The layout test seeds Unity's random generator before shuffling, builds a GameObject
 * for each card under one parent, and then uses Host.Advance to let the card move finish before
 * reading positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Phom hands: shuffling, arranging into sets and runs, laying the cards out, the set and run checks.
/// </summary>
public class PhomTests : HostTest
{
    /// <summary>
    /// Rank index 0 to 12, from Ace up to King; Hand and Show both index this table, so Ace is the
    /// lowest rank.
    /// </summary>
    static readonly string[] Ranks = { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };
    /// <summary>
    /// Suit letters in id order: s is 0, c is 1, d is 2, h is 3.
    /// </summary>
    const string Suits = "scdh";

    /// <summary>
    /// Cards written "9s 10h Ac"; an id is rank * 4 + suit.
    /// </summary>
    static List<ICard> Hand(string cards)
    {
        return cards.Split(' ').Select(c => (ICard)new PhomCard
        {
            // Example: "10d" has rank text "10" at index 9 and suit 'd' at index 2, giving id 9 *
            // 4 + 2 = 38. An unknown rank or suit letter makes IndexOf return -1, so the id comes
            // out different or negative.
            cardId = Array.IndexOf(Ranks, c.Substring(0, c.Length - 1)) * 4 + Suits.IndexOf(c[c.Length - 1])
        }).ToList();
    }

    static string Show(List<ICard> cards)
    {
        // Reads rank and suit back through getRank and getSuit and the same two tables, so the
        // result uses Hand's notation.
        return string.Join(" ", cards.Select(c => Ranks[c.getRank()] + Suits[c.getSuit()]));
    }

    static float X(ICard card)
    {
        // Local x gives the left-to-right order that the layout checks compare.
        return card.gameObj.transform.localPosition.x;
    }

    [Fact]
    public void DealtHandIsArrangedIntoSetsAndRunsOnTheTable()
    {
        List<ICard> dealt = Hand("4s 4c 4d 5h 6h 7h 10d Jd Qd Ac");
        // Seeds the generator before MixCards, which keeps the shuffled order, and so the asserted
        // arrangement, the same on every run.
        UnityEngine.Random.InitState(3);
        PhomUtils.MixCards(dealt);
        GameObject hand = new GameObject("hand");
        for (int i = 0; i < dealt.Count; i++)
        {
            dealt[i].gameObj = new GameObject(dealt[i].cardId.ToString());
            dealt[i].gameObj.AddComponent<CardPhomTexture>();
            dealt[i].gameObj.transform.SetParent(hand.transform);
            // Each card starts at index times DELTA_X_DEAL_CARD, and its child index equals its
            // index in dealt.
            dealt[i].gameObj.transform.localPosition = new Vector3(i * PhomUtils.DELTA_X_DEAL_CARD, 0, 0);
        }

        // Arranges a copy, so dealt keeps the shuffled order that ArrangePositionCards is checked
        // against.
        List<ICard> arranged = new List<ICard>(dealt);
        int limit;
        PhomUtils.ArrangeCardsOptimize(ref arranged, out limit, false, true);
        Assert.Equal("Qd Jd 10d 7h 6h 5h 4d 4c 4s Ac", Show(arranged));
        // The diamond run, the heart run and the three 4s cover nine cards, so limit is 9 and the
        // loose Ac sits at index 9.
        Assert.Equal(9, limit);

        PhomUtils.ArrangePositionCards(dealt, arranged);
        // After this call, sorting dealt by x gives the arranged order, the slots keep the same
        // spacing, and sibling order under the parent follows the arrangement too.
        Assert.Equal(Show(arranged), Show(dealt.OrderBy(X).ToList()));
        Assert.Equal(Enumerable.Range(0, 10).Select(i => i * PhomUtils.DELTA_X_DEAL_CARD), arranged.Select(X));
        Assert.Equal(arranged.Select(c => c.gameObj), Enumerable.Range(0, 10).Select(i => hand.transform.GetChild(i).gameObject));

        // the first run goes down on the table, centred on its place
        List<ICard> run = arranged.GetRange(0, 3);
        PhomUtils.ArrangePositionCards(run, new Vector3(500, 200, 0));
        // Right after the call, the cards read as inactive while they move; they become active
        // once TIME_MOVE_CARD has passed.
        Assert.All(run, c => Assert.False(c.gameObj.GetComponent<CardPhomTexture>().isActive));
        Host.Advance(PhomUtils.TIME_MOVE_CARD + 0.1f);
        float k = GamePlayPhomView.KHOANG_CACH_X4;
        // Three cards centred on x 500, one KHOANG_CACH_X4 apart: 500 - k, 500 and 500 + k.
        Assert.Equal(new[] { 500 - k, 500, 500 + k }, run.Select(X));
        Assert.All(run, c => Assert.Equal(200f, c.gameObj.transform.localPosition.y));
        Assert.All(run, c => Assert.True(c.gameObj.GetComponent<CardPhomTexture>().isActive));
    }

    [Theory]
    [InlineData("9s 9c 9d", true)]
    [InlineData("9s 9c 9d 9h", true)]
    [InlineData("9s 9c", false)]
    [InlineData("9s 9c 8d", false)]
    [InlineData("9s 9c 9d 8h", false)]
    public void SetIsThreeOrFourOfARank(string cards, bool isSet)
    {
        // Three or four cards of one rank pass; a pair, or a set with one card of another rank,
        // fails.
        Assert.Equal(isSet, PhomUtils.IsPhomDoi(Hand(cards)));
    }

    [Theory]
    [InlineData("5s 6s 7s", true)]
    [InlineData("8h 5h 7h 6h", true)]
    [InlineData("5s 6s", false)]
    [InlineData("5s 6c 7s", false)]
    [InlineData("5s 6s 8s", false)]
    public void RunIsThreeOrMoreInASuit(string cards, bool isRun)
    {
        // Input order does not matter: "8h 5h 7h 6h" passes, while a mixed suit or a gap fails.
        Assert.Equal(isRun, PhomUtils.IsPhomSanh(Hand(cards)));
    }

    [Theory]
    [InlineData("6s 5s", true)]
    [InlineData("7s 5s", true)]
    [InlineData("5s 6s", false)]
    [InlineData("6c 5s", false)]
    public void TwoCardRunTakesTheHigherFirstAndOneGap(string cards, bool isSanh)
    {
        List<ICard> two = Hand(cards);
        // Order counts: the first card must be the higher, both cards share a suit, and they may
        // be one rank apart or have one gap. So "6s 5s" and "7s 5s" pass, while "5s 6s" fails.
        Assert.Equal(isSanh, PhomUtils.Check2CardIsSanh(two[0], two[1]));
    }

    [Theory]
    // sets first or runs first: the groups lead, in the order taken
    [InlineData("4s 4c 4d 5h 6h 7h 10d Jd Qd Ac", true, true, "Qd Jd 10d 7h 6h 5h 4d 4c 4s Ac", 9)]
    [InlineData("4s 4c 4d 5h 6h 7h 10d Jd Qd Ac", false, true, "4d 4c 4s Qd Jd 10d 7h 6h 5h Ac", 9)]
    // a four of a rank lends a card to a run
    [InlineData("7s 7c 7d 7h 5h 6h 9c 10c 2s Kd", false, true, "7h 6h 5h 7d 7c 7s 10c 9c Kd 2s", 6)]
    [InlineData("7s 7c 7d 7h 5h 6h 9c 10c 2s Kd", true, true, "7h 6h 5h 7d 7c 7s Kd 10c 9c 2s", 6)]
    [InlineData("7s 7c 7d 7h 5h 6h 9c 10c 2s Kd", true, false, "7h 6h 5h 7d 7c 7s 10c 9c Kd 2s", 6)]
    // no group: without value pairs and two-card runs lead and a loose card joins its partner
    [InlineData("9s 8s 5d 4d 9c 5h Kh 2c", true, true, "9c 9s 5h 5d Kh 8s 4d 2c", 0)]
    [InlineData("9s 8s 5d 4d 9c 5h Kh 2c", true, false, "9s 9c 8s 5d 5h 4d Kh 2c", 0)]
    [InlineData("9s 8s 5d 4d 9c 5h Kh 2c", false, true, "9s 8s 5d 4d Kh 9c 5h 2c", 0)]
    [InlineData("9s 8s 5d 4d 9c 5h Kh 2c", false, false, "9c 9s 8s 5h 5d 4d Kh 2c", 0)]
    [InlineData("9s 9c 8s 6s Kd 2h 5c Jd As", false, false, "9c 9s Kd Jd 8s 6s 5c 2h As", 0)]
    // a pair or a two-card run that ends the hand stays whole
    [InlineData("Kc Kd Ks 9h 9s 8h 8s", false, false, "Kd Kc Ks 9h 9s 8h 8s", 3)]
    [InlineData("Kc Kd Ks 9h 8h 9s 8s", true, false, "Kd Kc Ks 9h 8h 9s 8s", 3)]
    [InlineData("Kc Kd Ks 4d 4s Jh 9h 2d Ad", false, false, "Kd Kc Ks 4d 4s Jh 9h 2d Ad", 3)]
    public void OptimizeArrangesBothWaysWithAndWithoutValue(string cards, bool isSanh, bool value, string expected, int expectedLimit)
    {
        List<ICard> hand = Hand(cards);
        int limit;
        // isSanh true puts runs before sets, and false puts sets first. value changes how the
        // loose cards are ordered, as the rows with limit 0 show. limit counts the cards that fall
        // in complete groups.
        PhomUtils.ArrangeCardsOptimize(ref hand, out limit, value, isSanh);
        Assert.Equal(expected, Show(hand));
        Assert.Equal(expectedLimit, limit);
    }

    [Fact]
    public void InsertListKeepsEachCardOnce()
    {
        List<ICard> hand = Hand("As 2s 3s 4s 5s");
        List<ICard> front = new List<ICard>(hand);
        // The listed cards move to the front in the order given and leave their old places, so the
        // other cards keep their relative order.
        PhomUtils.InsertList(ref front, new List<ICard> { hand[3], hand[1] });
        Assert.Equal("4s 2s As 3s 5s", Show(front));

        List<ICard> copies = Hand("3s 9c");
        front = new List<ICard>(hand);
        // Removal matches by value, not reference: the hand's own 3s is dropped and the new copy
        // takes its place, while 9c, which was not in the hand, is simply added.
        PhomUtils.InsertList(ref front, copies);
        Assert.Equal("3s 9c As 2s 4s 5s", Show(front));
        Assert.Same(copies[0], front[0]);

        List<ICard> last = new List<ICard>(hand);
        PhomUtils.InsertListAtLast(ref last, new List<ICard> { hand[3], hand[1] });
        // Same removal as InsertList, but the listed cards are appended at the end in the order
        // given.
        Assert.Equal("As 3s 5s 4s 2s", Show(last));
    }

    [Fact]
    public void InsertListAtIndexKeepsEachCardOnce()
    {
        List<ICard> hand = Hand("As 2s 3s 4s 5s");
        List<ICard> moved = new List<ICard>(hand);
        // Index 5 equals the count before the removal; once 2s is taken out, four cards remain and
        // 2s lands last.
        PhomUtils.InsertListAtIndex(ref moved, new List<ICard> { hand[1] }, 5);
        Assert.Equal("As 3s 4s 5s 2s", Show(moved));
    }
}
