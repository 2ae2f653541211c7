using UnityEngine;
using Xunit;

public class QuarryTests : SceneTest
{
	[Fact]
	public void GetVehicleDrivesTheNamedVehicleAndTheCameraFollowsIt ()
	{
		Quarry ();
		GameObject.Find ("VehicleManager").GetComponent<VehicleManager> ().GetVehicle ("Dumper");
		Host.Step (0.1f);

		var dumper = Vehicle ("Dumper");
		Assert.Equal ("Maincar", dumper.tag);
		Assert.False (dumper.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (Vehicle ("Cutter").GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (Position (dumper.transform.FindChild ("CamerasPos").GetChild (0)), Position (Camera.main.transform));
		dumper.transform.position = new Vector3 (30, 0, 0);
		Host.Step (0.1f);
		Assert.Equal (Position (dumper.transform.FindChild ("CamerasPos").GetChild (0)), Position (Camera.main.transform));
	}
}
