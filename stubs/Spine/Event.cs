// Stand-in for Spine's Event: one firing of a timed animation event. The game reads its name as
// e.Data.Name and also as e.data.name / e.data.Name, so the lower-case field is public here.
namespace Spine
{
    public class Event
    {
        public readonly EventData data;
        private readonly float time;

        public Event(float time, EventData data)
        {
            this.time = time;
            this.data = data;
        }

        public EventData Data { get { return data; } }

        public override string ToString() { return data != null ? data.name : "<event>"; }
    }
}
