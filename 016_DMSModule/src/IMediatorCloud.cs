/*
 * Shares one IOverallCloud across the process: Instance creates it lazily with double-checked
 * locking, and each IMediatorCloud reads it into Overall at construction. InitSubject only stores
 * the subject, so Subject stays null until it is called.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;

namespace DMS.Module
{
    public class IMediatorCloud
    {
        public IOverallCloud Overall = IOverallCloud.Instance;
    }

    public class IOverallCloud
    {
        private static volatile IOverallCloud instance = null;
        private static object lockHelper = new object();
        public List<IObserver> ObserverList;
        public IBaseSubjectModel Subject;
        private IOverallCloud() { ObserverList = new List<IObserver>(); }

        public static IOverallCloud Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockHelper)
                    {
                        // Rechecked under the lock, so two threads that both saw null still create
                        // only one instance.
                        if (instance == null)
                        { instance = new IOverallCloud(); }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// use subject's event transmit paramers
        /// </summary>
        /// <param name="subject"></param>
        public void InitSubject(IBaseSubjectModel subject)
        {
            Subject = subject;
        }
    }
}
