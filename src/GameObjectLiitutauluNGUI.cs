using UnityEngine;

public class GameObjectLiitutauluNGUI : MonoBehaviour 
{
	/// <summary>
	/// What kind of messages will be shown on the chalkboard
	/// </summary>
    public enum ContenSelection
    {
        randomTexts,
        tips,
        twitter
    }

    static ShuffleBag<int> indexShuffle;

    [SerializeField] UILabel ChalkLabel;
    [SerializeField] ContenSelection mySelection;

	void Start () {
        ChalkLabel.text = getRandomMessage(mySelection);
    }

	/// <summary>
	/// Gets a random message from array.
	/// </summary>
	/// <returns>The random.</returns>
	/// <param name="array">Array.</param>
    static string getRandom(string[] array)
    {
        return array[UnityEngine.Random.Range(0, array.Length)];
    }

    /// <summary>
    /// Gets a random message based on the selection
    /// </summary>
    /// <returns>Message.</returns>
    /// <param name="_selection">Selection.</param>
    static string getRandomMessage(ContenSelection _selection)
    {
        switch (_selection)
        {
			case ContenSelection.randomTexts:
				return LiituTauluString.getFunnyString();
			case ContenSelection.tips:
				return LiituTauluString.getNextTip();
			case ContenSelection.twitter:
				return LiituTauluString.getTwitterMessage();
        }
        return string.Empty;
    }
}
