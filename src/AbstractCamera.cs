/*
 * Declares the camera-control contract: subclasses implement login, teardown and pan, tilt, zoom
 * and nudge moves, and report status text through UpdateInfo, which raises OutInfo only when a
 * handler is attached.
 */
namespace SecureRadar
{
    abstract public class AbstractCamera
    {
        public delegate void CamCtrlInfo(string msg);
        public event CamCtrlInfo OutInfo;

        /// <summary>
        /// Call from subclasses; with no subscriber the message is dropped rather than throwing.
        /// </summary>
        protected void UpdateInfo(string msg)
        {
            if (OutInfo != null) 
            {
                OutInfo(msg);
            }
        }

        abstract public bool InitCamera(CameraConfig _config);
        abstract public bool DeinitCamera();
        abstract public int SetSpeed(uint _speed);
        abstract public int SetHorAngle(double _horAngle);
        abstract public int SetVelAngle(double _velAngle);
        abstract public int SetFocalLen(double _focallen);
        abstract public int SetDotMove_Left(bool _isStart);
        abstract public int SetDotMove_Right(bool _isStart);
        abstract public int SetDotMove_Up(bool _isStart);
        abstract public int SetDotMove_Down(bool _isStart);
        abstract public bool GetCameraPos(out CameraPos _pos);
    }
}
