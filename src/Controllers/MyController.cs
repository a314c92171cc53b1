/*
 * Runs a small ad and bidding site. Users sign up and sign in against the Users table, and their
 * first name is kept in Session["Name"]. Signed-in users post ads with an image, search ads and
 * bid on them. A fixed email and password sign in as admin through Session["Admin"], which is
 * needed to list or delete users. Every action reads and writes through one shared entity context
 * field.
 */
using MvcApplication2.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace MvcApplication2.Controllers
{
    public class MyController : Controller
    {
        //
        // GET: /My/

        Database1Entities obj = new Database1Entities();
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Index2()
        {
            ViewBag.n = Session["Name"];
            // Session["Name"] has static type object, so this binds to View(object) and the name
            // becomes the view's model, not a view name.
            return View(Session["Name"]);
        }

        public ActionResult PostAd()
        {
            ViewBag.n = Session["Name"];
            return View();
        }

        public ActionResult register()
        {
            return View();
        }

        [HttpPost]
        public ActionResult signup(string fname, string lname, string e, string p, string p2)
        {
            // The account is saved as soon as the form is posted, and the browser is then sent
            // back to the register page.
            User m = new User();
            m.Email = e;
            m.Password = p;
            m.fname = fname;
            m.lname = lname;
            obj.Users.Add(m);
            obj.SaveChanges();
            return RedirectToAction("register");
        }
        public ActionResult login()
        {
            return View();
        }
        public ActionResult admin()
        {
            return View();
        }
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult signin(string e, string p)
        {
            // The admin pair is checked before any database lookup, so a match never touches the
            // Users table.
            string adm1 = "admin@a.c";
            string adm2 = "<admin-password>";
            if (adm1.Equals(e) && adm2.Equals(p))
            {
                Session["Admin"] = e;
                return RedirectToAction("admin");
            }
            try
            {
                // First throws when no user matches, and the catch turns that, or any other
                // failure, into a redirect to login.
                var m = obj.Users.First(a => a.Email.Equals(e) && a.Password.Equals(p));
                // Only the first name is kept in the session, and bidnow later finds the user
                // again by this name.
                Session["Name"] = m.fname;
                return RedirectToAction("Index2");
            }
            catch
            {
                return RedirectToAction("login");
            }
        }
        [HttpPost]
        public ActionResult postit(String title, String email, String name, int stprice, int nprice, int duration, String loc, String cat, String desc)
        {
            Ad ad = new Ad();
            ad.title = title;
            ad.email = email;
            ad.name = name;
            ad.stprice = stprice;
            ad.nowprice = nprice;
            // duration counts days from now, so 7 sets the end a week ahead, stored as text in the
            // server's culture format.
            ad.duration = DateTime.Now.AddDays(duration).ToString();
            ad.location = loc;
            ad.category = cat;
            ad.description = desc;
            ad.time = DateTime.Now.ToString();

            HttpPostedFileBase image = Request.Files[0];
            string extension = Path.GetExtension(image.FileName);
            // The check ignores case, so "photo.PNG" passes. A rejected file returns to PostAd
            // with nothing saved.
            if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(extension.ToLower())) return RedirectToAction("PostAd");
            // The name is the time to the second plus the unpadded millisecond count, so 5 ms adds
            // the suffix "5".
            string imgname = DateTime.Now.ToString("yyyyMMddHHmmss") + (DateTime.Now.Millisecond) + extension;
            // The file is written under ~/Uploads before the ad row is saved, and only its bare
            // name is stored in imgname.
            image.SaveAs(Server.MapPath("~/Uploads/" + imgname));

            ad.imgname = imgname;
                             
            obj.Ads.Add(ad);
            obj.SaveChanges();

            return RedirectToAction("Index2");
        }
        public ActionResult search()
        {
            return View();
        }
        public ActionResult searchresult(string s)
        {
            // Contains matches any part of the title. The query is deferred and runs when the view
            // enumerates it.
            var a = obj.Ads.Where(x => x.title.Contains(s));
            return View(a);
        }
        public ActionResult searchresult2(string s)
        {
            // Unlike the title search, the category must match exactly.
            var a = obj.Ads.Where(x => x.category.Equals(s));
            return View(a);
        }
        public ActionResult View1(string title)
        {
            var a = obj.Ads.Where(x => x.title.Contains(title));
            return View(a);
        }
        public ActionResult logout()
        {
            // This clears only the user sign-in, and adm clears only the admin one.
            Session["Name"] = null;
            return RedirectToAction("Index");
        }
        public ActionResult adm()
        {
            Session["Admin"] = null;
            return RedirectToAction("Index");
        }
        [HttpPost]
        public ActionResult bidnow(String title, int p)
        {

            // The as cast gives null when the key is missing, so a signed-out user goes to login.
            if (string.IsNullOrEmpty(Session["Name"] as string))
            {
                return RedirectToAction("login");
            }
            else
            {

                String name = Session["Name"].ToString();
                var user = obj.Users.First(a => a.fname.Equals(name));

                var ad = obj.Ads.First(x => x.title.Equals(title));
                // A bid counts only when it is above stprice. For example, with stprice 100 a bid
                // of 120 sets stprice to 120 and records the bidder's email, while a bid of 100
                // falls through to the login redirect.
                if ((p > ad.stprice) && (ad.stprice != null))
                {
                    ad.bidder = user.Email;
                    ad.stprice = p;
                    obj.SaveChanges();
                    TempData["alertMessage"] = "Whatever you want to alert the user with";
                    return RedirectToAction("Index2");
                }
            }
            return RedirectToAction("login");
        }

        public ActionResult allads()
        {
            return View(obj.Ads.ToList());
        }
        public ActionResult del(String Email)
        {
            // Only an admin session may delete. First throws when no user has that email.
            if (Session["Admin"] == null) return RedirectToAction("login");
            var a = obj.Users.First(x => x.Email.Equals(Email));
            obj.Users.Remove(a);
            obj.SaveChanges();
            return RedirectToAction("allusers");
        }
        public ActionResult allusers() {
            if (Session["Admin"] == null) return RedirectToAction("login");
            return View(obj.Users.ToList());
        }




    }
}
