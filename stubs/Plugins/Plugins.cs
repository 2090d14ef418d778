// Stand-ins for the StoreKit (billing), Game Center (sign-in and leaderboard) and AdMob (ads)
// plug-ins: no store, game service or ad network is reached; each writes out what it is asked.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Billing stand-in: every purchase is refused as unpaid and nothing is ever credited.</summary>
public static class StoreKitBinding {
	public static bool isLeTang;
	static string asked;
	static float answerAt;

	public static void requestProductData(string productIdentifiers) {
		Console.WriteLine("StoreKit: products requested: " + productIdentifiers);
	}

	public static bool canMakePayments() {
		return true;
	}

	/// <summary>The store answers a second later, refusing the purchase, and never calls back.</summary>
	public static void purchaseProduct(string productIdentifier, int quantity) {
		Console.WriteLine("StoreKit: purchase asked: " + quantity + " x " + productIdentifier);
		asked = productIdentifier;
		answerAt = Time.time + 1;
	}

	public static bool isProcessing() {
		if (asked != null && Time.time >= answerAt) {
			Console.WriteLine("StoreKit: purchase refused, unpaid: " + asked);
			asked = null;
		}
		return asked != null;
	}

	public static void share() {
		Console.WriteLine("StoreKit: share sheet shown");
	}

	public static void showAdmob() {
		Console.WriteLine("StoreKit: ad banner shown");
	}

	public static void hideAdmob() {
		Console.WriteLine("StoreKit: ad banner hidden");
	}
}

public enum GameCenterLeaderboardTimeScope {
	Today,
	Week,
	AllTime
}

/// <summary>Sign-in and leaderboard stand-in: the local player signs in at once; each board keeps its best score.</summary>
public static class GameCenterBinding {
	public static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
	static bool authenticated;

	public static void authenticateLocalPlayer() {
		authenticated = true;
		Console.WriteLine("GameCenter: local player signed in");
	}

	public static bool isPlayerAuthenticated() {
		return authenticated;
	}

	public static void reportScore(long score, string leaderboardId) {
		long best;
		if (!bestScores.TryGetValue(leaderboardId, out best) || score > best)
			bestScores[leaderboardId] = score;
		Console.WriteLine("GameCenter: score " + score + " reported to " + leaderboardId);
	}

	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope timeScope) {
		Console.WriteLine("GameCenter: " + timeScope + " leaderboard");
		foreach (KeyValuePair<string, long> board in bestScores)
			Console.WriteLine("GameCenter:   " + board.Key + " " + board.Value);
	}
}

/// <summary>Ad stand-in: no banner is fetched.</summary>
public static class AdBannerObserver {
	public static void Initialize(string publisherId, string testDeviceId, float refreshInterval) {
		Console.WriteLine("AdMob: banner set up for " + publisherId);
	}
}
