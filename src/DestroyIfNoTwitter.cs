using UnityEngine;

/// <summary>
/// destroys the object if there is no twitter messages in database
/// </summary>
public class DestroyIfNoTwitter : MonoBehaviour {

	void Start () {
		if (!DatabaseCalls.twitterMessagesLoaded)
            Destroy(gameObject);
	}
}
