// Stand-in for iTween: MoveTo and PunchScale driven by a Hashtable of arguments, over game time, ending with oncomplete sent by name.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class iTween
{
    public enum EaseType { easeOutSine }

    /// <summary>One running tween. It waits out its delay, then reads its start value and runs for
    /// its time; it pauses while its object is inactive.</summary>
    class Job
    {
        public GameObject obj;
        public float delay, time, elapsed;
        public bool started;
        public Action start;            // reads the start value once the delay is over
        public Action<float> apply;     // sets the object for progress 0..1 (eased)
        public string oncomplete;
        public GameObject oncompletetarget;
        public object oncompleteparams;
        public bool hasParams;
    }

    static readonly List<Job> jobs = new List<Job>();

    static iTween()
    {
        Engine.Tick += Update;
        Engine.Resetting += () => jobs.Clear();
    }

    /// <summary>Keys: position (Vector3), time (1), delay (0), easetype (easeOutSine, the one ease), islocal (false),
    /// oncomplete, oncompletetarget (the moved object), oncompleteparams.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Job job = NewJob(target, args);
        Vector3 end = args.ContainsKey("position") ? (Vector3)args["position"] : target.transform.position;
        bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
        Vector3 from = Vector3.zero;
        job.start = () => from = local ? target.transform.localPosition : target.transform.position;
        job.apply = p =>
        {
            Vector3 v = from + (end - from) * Eased(p);
            if (local) target.transform.localPosition = v; else target.transform.position = v;
        };
        jobs.Add(job);
    }

    /// <summary>Keys: amount (Vector3), time (1), delay (0), easetype and the oncomplete keys. The scale
    /// swings around its start by amount, first in amount's direction, dying away to the start.</summary>
    public static void PunchScale(GameObject target, Hashtable args)
    {
        Job job = NewJob(target, args);
        Vector3 amount = args.ContainsKey("amount") ? (Vector3)args["amount"] : Vector3.zero;
        Vector3 from = Vector3.one;
        job.start = () => from = target.transform.localScale;
        job.apply = p =>
        {
            float e = Eased(p);
            float swing = (float)Math.Sin(e * Math.PI * 4.0) * (1f - e);
            target.transform.localScale = from + amount * swing;
        };
        jobs.Add(job);
    }

    static Job NewJob(GameObject target, Hashtable args)
    {
        Job job = new Job();
        job.obj = target;
        job.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        job.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        job.oncomplete = args["oncomplete"] as string;
        job.oncompletetarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
        job.hasParams = args.ContainsKey("oncompleteparams");
        job.oncompleteparams = args["oncompleteparams"];
        return job;
    }

    static float Eased(float t) { return (float)Math.Sin(t * Math.PI / 2.0); }

    static void Update()
    {
        float dt = Time.deltaTime;
        // By index: a tween started by an oncomplete during this pass runs this frame too.
        for (int i = 0; i < jobs.Count; i++)
        {
            Job job = jobs[i];
            if (job.obj == null) { job.obj = null; continue; }
            if (!job.obj.activeInHierarchy) continue;
            job.elapsed += dt;
            if (job.elapsed < job.delay) continue;
            if (!job.started)
            {
                job.started = true;
                job.start();
            }
            float p = job.time > 0f ? Math.Min(1f, (job.elapsed - job.delay) / job.time) : 1f;
            job.apply(p);
            if (p < 1f) continue;
            job.obj = null;
            Finish(job);
        }
        jobs.RemoveAll(j => (object)j.obj == null);
    }

    static void Finish(Job job)
    {
        if (string.IsNullOrEmpty(job.oncomplete) || job.oncompletetarget == null) return;
        try
        {
            if (job.hasParams) job.oncompletetarget.SendMessage(job.oncomplete, job.oncompleteparams);
            else job.oncompletetarget.SendMessage(job.oncomplete);
        }
        catch (Exception e) { Engine.Report(e); }
    }
}
