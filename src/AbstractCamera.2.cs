using System;
using System.Windows.Forms;

namespace SecureRadar
{
    /// <summary>
    /// Each camera type implements these members; movement and setting calls return an int code,
    /// while init, deinit and position reads report success as a bool.
    /// </summary>
    public abstract class AbstractCamera
    {
        public abstract Boolean InitCamera(CameraConfig _config);
        public abstract Boolean DeinitCamera();
        public abstract int SetHorAngle(double angle);
        public abstract int SetVelAngle(double angle);
        public abstract int SetFocalLen(double len);
        public abstract int SetDotMove_Left(bool isStart);
        public abstract int SetDotMove_Right(bool isStart);
        public abstract int SetDotMove_Up(bool isStart);
        public abstract int SetDotMove_Down(bool isStart);
        public abstract int SetSpeed(UInt32 speed);
        public abstract bool GetCameraPos(out CameraPos pos);

        protected void UpdateInfo(String info)
        {
        }
    }
}
