/*
 * Character face of a loot card: Init applies the base character setup plus a rarity banner, and
 * SetShards fills the shard gain and progress labels.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class GatchaLootCardCharacter : UIBaseCharacterListItem
{
	[SerializeField] private UILabel _diffLabel;
	[SerializeField] private UILabel _currentLabel;
	[SerializeField] private UILabel _nextLabel;
	[SerializeField] private UILabel _maxedLabel;
	[SerializeField] private UILabel _unlockLabel;
	[SerializeField] private GameObject _shardsParent;
    [SerializeField] private GameObject[] _rarityBanners;

    public void OnAwake()
    {
        _isClickEnabled = false; //Click management is external
    }

	public override void Init(Character c)
	{
		base.Init(c);
		
		SetRarity(c.Rarity);
	}

	public void SetShards(int shards, int current, int next, bool isUnlock)
	{
		// Maxed when next is int.MaxValue: the count labels hide and the maxed label shows
		// current, e.g. 40. An unlock hides the count labels and shard group and shows the unlock
		// label.
		_diffLabel.text = "x" + shards;
		_currentLabel.text = string.Empty + current;
		_nextLabel.text = "/" + next;
		_maxedLabel.text = current.ToString();

		bool maxed = next == int.MaxValue;

		_currentLabel.gameObject.SetActive(!maxed && !isUnlock);
		_nextLabel.gameObject.SetActive(!maxed && !isUnlock);
		_maxedLabel.gameObject.SetActive(maxed);
		_unlockLabel.gameObject.SetActive(isUnlock);

		_shardsParent.SetActive(!isUnlock);
	}

	public void SetRarity(RarityLevel r)
	{
        // Integer division maps rarity values onto two banners: 0 and 1 show banner 0, 2 and 3
        // show banner 1, and 4 or above show none. _rarityBanners needs at least two entries.
        int rarityIdx = (int)r / 2;

        for (int i = 0; i < 2; ++i)
        {
            _rarityBanners[i].SetActive(i == rarityIdx);
        }
	}
}
