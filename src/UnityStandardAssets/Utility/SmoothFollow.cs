using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        [SerializeField]
        private Transform target;
        [SerializeField]
        private Transform[] Cars;
        [SerializeField]
        private float rotationDamping;
        [SerializeField]
        private float heightDamping;
        [SerializeField]
        private float distance = 10.0f;
        [SerializeField]
        private float height = 5.0f;

        /// <summary>
        /// SelectCar.selectedCar indexes Cars, so Cars needs an entry for every selectable vehicle.
        /// </summary>
        private void Start()
        {
            target = Cars[SelectCar.selectedCar];
        }

        /// <summary>
        /// Runs in LateUpdate so the target has already moved this frame before the camera follows
        /// it.
        /// </summary>
        private void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target) return;

            // Calculate the current rotation angles
            var wantedRotationAngle = target.eulerAngles.y;
            var wantedHeight = target.position.y + height;

            var currentRotationAngle = transform.eulerAngles.y;
            var currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);

            // Convert the angle into a rotation
            var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position; 
            // Only yaw is used, so pitch and roll of the target never tilt the camera. A distance
            // of 10 places it 10 units behind on the x-z plane.
            transform.position -= currentRotation*Vector3.forward*distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

			// Always look at the target
			transform.LookAt(target);
        }
    }
}
