// Stand-in for the accelerometer (Microsoft.Devices.Sensors), fed readings in g by the host, and the ShakeGestures library counting shakes from them.
using Microsoft.Devices.Sensors;

namespace Microsoft.Devices.Sensors
{
    public class AccelerometerReadingEventArgs : EventArgs
    {
        public double X { get; init; }
        public double Y { get; init; }
        public double Z { get; init; }
    }

    public class Accelerometer
    {
        static event EventHandler<AccelerometerReadingEventArgs> readings;
        public event EventHandler<AccelerometerReadingEventArgs> ReadingChanged;

        /// <summary>
        /// Start only listens for readings passed to the static Feed, a member the SDK
        /// Accelerometer lacks, instead of reading the device sensor.
        /// </summary>
        public void Start() => readings += (sender, e) => ReadingChanged?.Invoke(this, e);

        public static void Feed(double x, double y, double z) => readings?.Invoke(null, new AccelerometerReadingEventArgs { X = x, Y = y, Z = z });
    }
}

namespace ShakeGestures
{
    public class ShakeGestureEventArgs : EventArgs { }

    public class ShakeGesturesHelper
    {
        const double MoveThreshold = 1.5;
        readonly Accelerometer accelerometer = new Accelerometer();
        int moves;
        double lastMove;

        ShakeGesturesHelper()
        {
            accelerometer.ReadingChanged += Accelerometer_ReadingChanged;
            accelerometer.Start();
        }

        public static ShakeGesturesHelper Instance { get; } = new ShakeGesturesHelper();
        public event EventHandler<ShakeGestureEventArgs> ShakeGesture;
        public int MinimumRequiredMovesForShake { get; set; }
        public bool Active { get; set; }

        void Accelerometer_ReadingChanged(object sender, AccelerometerReadingEventArgs e)
        {
            var move = new[] { e.X, e.Y, e.Z }.MaxBy(Math.Abs);
            if (Math.Abs(move) < MoveThreshold)
            {
                moves = 0;
                lastMove = 0;
            }
            else if (Active && Math.Sign(move) != Math.Sign(lastMove))
            {
                lastMove = move;
                if (++moves == MinimumRequiredMovesForShake)
                    ShakeGesture?.Invoke(this, new ShakeGestureEventArgs());
            }
        }
    }
}
