/*
 * Counts elapsed seconds toward a fixed length, fed either Game1.seconds_passed or a caller's
 * frame time, and clamps at the end so time_left never drops below zero.
 */
namespace pongxbox
{
    public class Timer
    {
        private float timer_length;
        private float time_left;
        private float start_time;

        private float time_passed;

        private bool timer_finished;


        //duration's the time in seconds
        public Timer( float duration )
        {
            timer_length = duration;
            time_left = duration;
            time_passed = 0;

            if( time_left <= 0 )
                timer_finished = true;

        }

        /// <summary>
        /// Starts part way in: duration 5 with start_time 2 leaves 3 seconds, and a start_time at
        /// or past duration marks the timer finished at once.
        /// </summary>
        public Timer( float duration, float start_time)
        {
            timer_length = duration;
            time_passed = start_time;
            time_left = duration - start_time;
            this.start_time = start_time;


            if( time_left <= 0 )
                timer_finished = true;

        }


        //return true if the timer finishes between any of the frames.
        public bool updateTimer()
        {
            return tick( Game1.seconds_passed );
        }

        public bool updateTimer( float time_passed )
        {
            return tick( time_passed );
        }

        /// <summary>
        /// Once the length is reached, time_passed is held at timer_length, so every later tick
        /// also returns true. For example, length 2, passed 1.9 and a tick of 0.25 give 2.15, which
        /// is clamped to 2 with time_left 0.
        /// </summary>
        private bool tick( float frame_time )
        {
            time_passed += frame_time;
            time_left = timer_length - time_passed;

            if( time_passed >= timer_length )
            {
                time_passed = timer_length;
                time_left = 0;
                timer_finished = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Restores the stored start_time and clears the finished flag, without the zero check done
        /// by the other overload.
        /// </summary>
        public void resetTimer()
        {
            timer_length = duration;
            time_passed = start_time;
            time_left = duration - start_time;
            timer_finished = false;

        }

        public void resetTimer( float duration, float start_time )
        {
            timer_length = duration;
            time_passed = start_time;
            time_left = duration - start_time;
            this.start_time = start_time;
            timer_finished = false;

            if( time_left <= 0 )
                timer_finished = true;
        }

        public float timeLeft
        {
            get { return time_left; }
        }

        public float timeLeftPerecnt
        {
            // A zero duration gives 0 / 0, which is NaN for float.
            get { return time_left / timer_length; }
        }

        public float timePassed
        {
            get { return time_passed; }
        }

        public float timePassedPercent
        {
            get { return time_passed / timer_length; }
        }

        public float duration
        {
            get { return timer_length; }
        }

        public bool timerFinished
        {
            get { return timer_finished; }
        }

        /// <summary>
        /// Forces the end state, matching what tick sets when time runs out.
        /// </summary>
        public void finishTimer()
        {
            timer_finished = true;
            time_passed = duration;
            time_left = 0;
        }
    }
}
