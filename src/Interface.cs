/*
 * Writes the player's gold, shard and heart totals from the shared TapGame.toe into three named UI
 * labels, each shortened by Numberwang.FormatLong.
 */
using UnityEngine;
using UnityEngine.UI;

public class Interface
{

    public static void UpdateAssets()
    {
        // GameObject.Find matches by name across loaded scenes, so each label must exist in the
        // current scene when this runs.
        GameObject go = GameObject.Find("PlayerGoldAmount");
        Text goldText = go.GetComponent<Text>();
        goldText.text = string.Format("{0}g", Numberwang.FormatLong(TapGame.toe.player.assets.Gold));

        GameObject shard = GameObject.Find("ShardTotal");
        Text shardText = shard.GetComponent<Text>();
        shardText.text = string.Format("x{0}", Numberwang.FormatLong(TapGame.toe.player.assets.Shards));

        GameObject heart = GameObject.Find("HeartAmount");
        Text heartText = heart.GetComponent<Text>();
        heartText.text = string.Format("x{0}", Numberwang.FormatLong(TapGame.toe.player.assets.Hearts));
    }
}
