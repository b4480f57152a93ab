using UnityEngine;

public class AnimatedTextureUV : MonoBehaviour
{
		/// <summary>
		/// This field hides Behaviour.enabled. It only gates the animation; Update still runs.
		/// </summary>
		public bool enabled = false;
		private int uvAnimationTileX = 1;
		private int uvAnimationTileY = 7;
		private int speed = 8;

    // Update is called once per frame
    void Update()
    {
				if (enabled) 
						AnimatedTexture ();
    }

    /// <summary>
    /// Animates texture
    /// </summary>
    public void AnimatedTexture()
    {

				// Calculate index
				int index = (int) (Time.time * speed);
				// Repeat when exhausting all cells (columns x rows)
				index = index % (uvAnimationTileX * (uvAnimationTileY - 1));

				// Size of every cell
				Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);

				// offset (starting point)
				float offsetX = index % uvAnimationTileX;
				// Float division; with one column offsetY equals the index. At index 2 the offset
				// is y = 1 - 2/7 ≈ 0.714.
				float offsetY = (float) index / uvAnimationTileX;

				// Create offset from index
				Vector2 offset = new Vector2(offsetX * size.x, 1.0f - offsetY * size.y);

				renderer.material.SetTextureOffset("_MainTex", offset);
		}

		public void SetOffsetToBottom () 
		{
				enabled = false;
				// Stops the animation and holds a fixed offset near the bottom of the strip.
				renderer.material.SetTextureOffset( "_MainTex", new Vector2 ( 0f, 0.14f ) );
		}
}
