/*
 * Keeps the bankroll and stars in PlayerPrefs as strings, each paired with a delta of changes the
 * server has not yet confirmed. Local add and subtract move the value and its delta together. The
 * sync coroutines send the delta and, on an 'ok' reply, remove only the sent amount from it, then
 * rebuild the local value from the server total plus anything changed meanwhile. The static fields
 * hold the identity used by every request.
 */
using System;
using System.Collections;
using UnityEngine;

public class PersistentData 
{
  public static ulong userId;
  public static string secret;
  public static string username;
  public static bool facebookEnabled;

  /// <summary>
  /// A missing key reads as 0; long.Parse throws if the stored text is not a number.
  /// </summary>
  public static long getBankroll()
  {
    long b = 0;
    if (PlayerPrefs.HasKey("bankroll")) {
      b = long.Parse(PlayerPrefs.GetString("bankroll"));
    }
    return b;
  }

  public delegate void TryCompleteCallback();

  public static long getBankDelta()
  {
    long d = 0;
    if (PlayerPrefs.HasKey("delta")) {
      d = long.Parse(PlayerPrefs.GetString("delta"));
    }
    return d;
  }

  public static void setBankroll(long b)
  {
    PlayerPrefs.SetString("bankroll", b.ToString());
  }

  public static void setBankDelta(long delta)
  {
    PlayerPrefs.SetString("delta", delta.ToString());
  }

  public static void addBankroll(long b)
  {
    setBankroll(b + getBankroll());
    setBankDelta(b + getBankDelta());
  }

  /// <summary>
  /// The value stops at 0 but the delta takes the full amount: with a bankroll of 300, subtracting
  /// 500 stores 0 and lowers the delta by 500.
  /// </summary>
  public static void subtractBankroll(long b)
  {
    long current = getBankroll() - b;
    if (current < 0) current = 0;
    setBankroll(current);
    setBankDelta(getBankDelta() - b);
  }

  /// <summary>
  /// Does nothing when offline or when the delta is 0. The first request returns t and c; the
  /// second adds t and an MD5 over c, t - 7, the delta, the user id and the device id.
  /// </summary>
  public static IEnumerator trySyncBankroll()
  {
    if (Device.hasNetworkConnection()) {
      long delta = getBankDelta();

      if (delta != 0) {
        string url = GameData.server + "/update_bankroll.php";
        url += "?uid=" + WWW.EscapeURL(userId.ToString());
        url += "&secret=" + WWW.EscapeURL(secret);
        url += "&delta=" + delta;

        WWW www = new WWW(url);

        yield return www;

        JSONObject jo = new JSONObject(www.text);
        long t = (long)jo.getULong("t");
        string c = jo.getString("c");
        string data = c + (t - 7) + delta + userId + Device.getDeviceId();
        string a = Util.Md5Sum(data);

        url += "&t=" + t;
        url += "&a=" + a;

        WWW www2 = new WWW(url);

        yield return www2;
        jo = new JSONObject(www2.text);
        if (jo.getString("status").Equals("ok")) {
          // Changes made while waiting stay pending: if 200 was sent and 50 more was added
          // meanwhile, the delta ends at 50 and the bankroll becomes the server total plus 50,
          // kept at 0 or above.
          setBankDelta(getBankDelta() - delta);
          long updated = (long)jo.getULong("bankroll") + getBankDelta();
          setBankroll(Math.Max(0, updated));
        }
      }
    }
  }

  public static long getStars()
  {
    long b = 0;
    if (PlayerPrefs.HasKey("stars")) {
      b = long.Parse(PlayerPrefs.GetString("stars"));
    }
    return b;
  }

  public static long getStarsDelta()
  {
    long d = 0;
    if (PlayerPrefs.HasKey("starsdelta")) {
      d = long.Parse(PlayerPrefs.GetString("starsdelta"));
    }
    return d;
  }

  public static void setStars(long b)
  {
    PlayerPrefs.SetString("stars", b.ToString());
  }

  public static void setStarsDelta(long delta)
  {
    PlayerPrefs.SetString("starsdelta", delta.ToString());
  }

  public static void addStars(long b)
  {
    setStars(b + getStars());
    setStarsDelta(b + getStarsDelta());
  }

  public static void subtractStars(long b)
  {
    long current = getStars() - b;
    if (current < 0) current = 0;
    setStars(current);
    setStarsDelta(getStarsDelta() - b);
  }

  public static IEnumerator trySyncStars()
  {
    // Unlike trySyncBankroll, this sends even when the delta is 0.
    if (Device.hasNetworkConnection()) {
      long delta = getStarsDelta();
      string url = GameData.server + "/update_stars.php";
      url += "?uid=" + WWW.EscapeURL(userId.ToString());
      url += "&secret=" + WWW.EscapeURL(secret);
      url += "&delta=" + delta;

      WWW www = new WWW(url);

      yield return www;

      JSONObject jo = new JSONObject(www.text);
      long t = (long)jo.getULong("t");
      string c = jo.getString("c");
      string data = c + (t - 7) + delta + userId + Device.getDeviceId();
      string a = Util.Md5Sum(data);

      url += "&t=" + t;
      url += "&a=" + a;

      WWW www2 = new WWW(url);

      yield return www2;
      jo = new JSONObject(www2.text);
      if (jo.getString("status").Equals("ok")) {
        setStarsDelta(getStarsDelta() - delta);
        long updated = (long)jo.getULong("stars") + getStarsDelta();
        setStars(Math.Max(0, updated));
      }
    }
  }

  public static IEnumerator tryConvertStars(TryCompleteCallback cb)
  {
    if (Device.hasNetworkConnection()) {
      string url = GameData.server + "/buy_stars.php";
      url += "?uid=" + WWW.EscapeURL(userId.ToString());
      url += "&secret=" + WWW.EscapeURL(secret);

      WWW www = new WWW(url);

      yield return www;

      JSONObject jo = new JSONObject(www.text);
      long t = (long)jo.getULong("t");
      string c = jo.getString("c");
      string data = c + (t - 7) + userId + Device.getDeviceId();
      string a = Util.Md5Sum(data);

      url += "&t=" + t;
      url += "&a=" + a;

      WWW www2 = new WWW(url);

      yield return www2;
      jo = new JSONObject(www2.text);
      // Overwrites both stars and bankroll with the server's values and leaves their deltas
      // untouched.
      if (jo.getString("status").Equals("ok")) {
        long stars = (long)jo.getULong("stars");
        setStars(stars);
        long bankroll = (long)jo.getULong("bankroll");
        setBankroll(bankroll);
      }
    }

    // The callback runs in every case, including offline or a reply that is not 'ok'.
    cb();
  }
}
