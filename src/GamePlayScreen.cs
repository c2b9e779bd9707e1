using UnityEngine;

public class GamePlayScreen : ScreenBase {
	public Transform arrow;

	public void UpdateArraw(Vector3 dir) {
		float angle = Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI;
		arrow.rotation = Quaternion.Euler(0, 0, angle);
	}
}
