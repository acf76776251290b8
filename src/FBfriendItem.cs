/*
 * Fills a friend entry with the user's name and score, then requests the profile picture. The
 * texture is applied only if the renderer still exists when it arrives.
 */
using UnityEngine;

public class FBfriendItem : MonoBehaviour
{
	public TextMesh nameText;
	public TextMesh scoreText;
	public Renderer picture;
	internal FaceBookUser user;

	internal void ApplySettings(FaceBookUser _user)
	{
		user = _user;
		nameText.text = user.userName;
		scoreText.text = user.score.ToString();
		Prime31.Facebook.instance.fetchProfileImageForUserId(user.id,(Texture2D tex)=>{
			if(picture)
				picture.material.mainTexture = tex;
		});
	}
}
