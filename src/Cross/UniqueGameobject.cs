/*
 * When base Awake returns true and Instance sits on another GameObject, this component and its
 * GameObject are destroyed.
 */
using UnityEngine;

namespace Cross {
	public class UniqueGameobject : Singleton<UniqueGameobject>
	{
		private void Awake()
		{
			//入っていた場合、Destroyする
			if (base.Awake() == true && this.gameObject != Instance.gameObject) {
				GameObject.Destroy(this);
				GameObjectCustom.Destroy(gameObject);
			}
		}
	}
}
