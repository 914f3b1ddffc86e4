create table users (userid int, groupid int, usercode text, groupcode text, managerversion text, loginallowed text, exchangesallowed text);
create table exchange (exchangeid int, exchangename text);
create table selloffstock (sellofstock text, value text);
create table templatecolumn (usercode text, templatetype int, colid text, caption text, field text, seq serial);
create table stockview (userid int, exchangeid int, symbol text, isin text, dpfree int, todayfree int);
create table pagemenu (menugroup text, caption text, url text);
insert into users values (1, 1, 'C001', 'G1', '1', 'NSE,BSE', 'NSE,BSE'), (2, 1, 'C002', 'G1', '1', 'NSE', 'NSE');
insert into exchange values (1, 'NSE'), (2, 'BSE'), (3, 'MCX');
insert into selloffstock values ('Sell of DP stock', 'DPFREE'), ('Sell of POOL stock', 'POOLFREE'), ('Sell of DP + POOL stock', 'DPPOOLFREE');
insert into templatecolumn values ('', 0, '1', 'Exchange', 'coalesce(exchangename, ''COMBINED'')'), ('', 0, '31', 'Symbol', 'symbol'),
('', 0, '32', 'ISIN', 'isin'), ('', 0, '5001', 'DP Free', 'sum(dpfree)'), ('', 0, '5003', 'Today Free', 'sum(todayfree)'),
('C002', 0, '1', 'Exch', 'coalesce(exchangename, ''COMBINED'')'), ('C002', 0, '31', 'Scrip', 'symbol'), ('C002', 0, '32', 'ISIN', 'isin'),
('C002', 0, '5044', 'Free Qty', 'sum(dpfree + todayfree)');
insert into stockview values (1, 1, 'ACC', 'INE012A01025', 100, 1), (1, 2, 'ACC', 'INE012A01025', 50, 2), (1, 3, 'ACC', 'INE012A01025', 7, 0),
(1, 1, 'BHEL', 'INE257A01026', 200, 0), (1, 1, 'INFY', 'INE009A01021', 25, 0), (1, 2, 'TCS', 'INE467B01029', 12, 3), (2, 1, 'WIPRO', 'INE075A01022', 60, 4);
insert into pagemenu values ('Reports', 'Stock View', 'StockView.aspx'), ('Reports', 'Net Position', 'LBS/NetNetM.aspx?MenuId=506&Page=General');
